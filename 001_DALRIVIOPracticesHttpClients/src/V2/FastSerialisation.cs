/*
 * Writes and reads JSON bodies with System.Text.Json through the HttpClient JSON helpers, using
 * their default options.
 */
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;

namespace DALRIVIO.Practices.HttpClients.V2
{
    internal class FastSerialisation : ISerialisationBehaviour
    {
        public HttpContent SerialiseBody(object body)
        {
            // The runtime type is used rather than object, so the body's own properties are
            // written. A null body throws here.
            return JsonContent.Create(body, body.GetType());
        }

        public async Task<T> RawDeserialise<T>(HttpContent content)
        {
            return await content.ReadFromJsonAsync<T>();
        }
    }
}
