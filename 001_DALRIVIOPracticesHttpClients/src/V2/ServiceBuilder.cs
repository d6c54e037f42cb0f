using System.Collections.Generic;
using Newtonsoft.Json;

namespace DALRIVIO.Practices.HttpClients.V2;

/// <summary>
/// Builds a reusable API client for calling a given HTTP service.
/// This is a classic fluent sequenced builder, but using immutable data to build the config
/// and return a data-only config object to use for:
/// - API calls
/// - Headers
/// - unit testing
/// </summary>
public class ServiceBuilder : ISetBaseUrl, ISetApiBehaviour, IApiBehaviourOptions, ISetOptionalParts, ISerialisationOptions
{
	private readonly string displayName;

	private string? baseUrl;

	private IApiInterpreter? apiInterpreter;
	private ISerialisationBehaviour? serialisation;

	/// <summary>
	/// This list is passed by reference into the built definition, so adding headers after Build
	/// would change services already built.
	/// </summary>
	private readonly List<SimpleHeader> headers = new();

	private ServiceBuilder(string displayName)
	{
		this.displayName = displayName;
	}

	public static ISetBaseUrl Start(string apiDisplayName) => new ServiceBuilder(apiDisplayName);

	ISetApiBehaviour ISetBaseUrl.WithBaseUrl(string baseUrl)
	{
		this.baseUrl = baseUrl;
		return this;
	}

	IApiBehaviourOptions ISetApiBehaviour.WithApiFormat()
	{
		return this;
	}

	ISetOptionalParts IApiBehaviourOptions.Original_2020()
	{
		apiInterpreter = new V2020Interpreter();
		return this;
	}

	ISetOptionalParts IApiBehaviourOptions.NoWrap_2022_06()
	{
		apiInterpreter = new V2022_06Interpreter();
		return this;
	}

	ISerialisationOptions ISetOptionalParts.WithSerialisation()
	{
		return this;
	}

	ISetOptionalParts ISerialisationOptions.LegacyNewtonsoft(JsonSerializerSettings? customSerialiserSettings)
	{
		serialisation = new NewtonsoftSerialisation(customSerialiserSettings);
		return this;
	}

	ISetOptionalParts ISerialisationOptions.FastSystemTextJson()
	{
		serialisation = new FastSerialisation();
		return this; 
	}

	ISetOptionalParts ISetOptionalParts.WithHeader(string header, string value)
	{
		headers.Add(new SimpleHeader(header, value));
		return this;
	}

	ApiService ISetOptionalParts.Build()
	{
		// Serialisation falls back to System.Text.Json when none was chosen.
		serialisation ??= new FastSerialisation();

		var definition = new ServiceDefinition(
			baseUrl!, 
			displayName, 
			headers, 
			apiInterpreter,
			serialisation);

		return new ApiService(definition);
	}
}
