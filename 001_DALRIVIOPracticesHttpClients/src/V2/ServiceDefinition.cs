/*
 * Holds an API service's settings: base URL, display name, headers, payload interpreter and
 * serialiser. All of them are read-only once constructed.
 */
using System.Collections.Generic;

namespace DALRIVIO.Practices.HttpClients.V2;

internal class ServiceDefinition
{
	public ServiceDefinition(
		string baseUrl, 
		string displayName, 
		List<SimpleHeader> headers, 
		IApiInterpreter? apiInterpreter,
		ISerialisationBehaviour? serialisation)
	{
		BaseUrl = baseUrl;
		DisplayName = displayName;
		// The list is kept by reference, not copied.
		Headers = headers;
		ApiInterpreter = apiInterpreter;
		Serialisation = serialisation;
	}

	public string BaseUrl { get; }

	public string DisplayName { get; }

	public List<SimpleHeader> Headers { get; }

	public IApiInterpreter? ApiInterpreter { get; }

	public ISerialisationBehaviour? Serialisation { get; }
}
