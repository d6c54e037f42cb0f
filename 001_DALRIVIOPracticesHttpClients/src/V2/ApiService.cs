using System.Collections.Generic;

namespace DALRIVIO.Practices.HttpClients.V2;

/// <summary>
/// Instance of an API configuration to build outgoing calls with
/// </summary>
public class ApiService
{
	private readonly ServiceDefinition definition;

	internal ApiService(ServiceDefinition definition)
	{
		this.definition = definition;
	}

	/// <summary>
	/// Returns a new service and leaves this one unchanged; unlike
	/// ClientConfiguration.CopyWithNewHeader, an existing header with the same name is kept, so
	/// both are sent.
	/// </summary>
	public ApiService CopyWithNewHeader(string headerName, string headerValue)
	{
		// Capacity is the current header count plus the one being added.
		var headers = new List<SimpleHeader>(definition.Headers.Count + 1);
		headers.AddRange(definition.Headers);
		headers.Add(new SimpleHeader(headerName, headerValue));

		var newDefinition = new ServiceDefinition(
			definition.BaseUrl,
			definition.DisplayName, 
			headers, 
			definition.ApiInterpreter, 
			definition.Serialisation);

		return new ApiService(newDefinition);
	}

	/// <summary>
	/// Make a client for calls to this API service
	/// </summary>
	/// <param name="controllerUrlPart">Optional parameter. This will affect the URLs of calls made with this client.</param>
	public IApiClient MakeClient(string? controllerUrlPart = null) => new ApiClient(definition, controllerUrlPart);
}
