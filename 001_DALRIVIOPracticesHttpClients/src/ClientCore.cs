/*
 * Holds one process-wide HttpClient, set to accept JSON responses, and one error factory for the
 * practices system id, both created once by the static constructor.
 */
using System.Net.Http.Headers;
using System.Net.Http;
using DALRIVIO.Practices.Internal;
using DALRIVIO.Practices.Outcomes;

namespace DALRIVIO.Practices.HttpClients;

internal static class ClientCore
{
	public static readonly HttpClient Client;

	public static readonly CustomErrors Errors;
	
	static ClientCore()
	{
		Client = new HttpClient();
		Client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
		Errors = new CustomErrors(PracticesErrorIds.SystemId);
	}
}
