/*
 * Serialises request bodies and reads response bodies as JSON using System.Text.Json, plugging
 * into ServiceClientBase through its two serialisation overrides.
 */
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Tasks;

namespace DALRIVIO.Practices.HttpClients
{
    public class FastServiceClient : ServiceClientBase
    {
        protected internal FastServiceClient(string remoteServiceName, ClientConfiguration configuration)
            : base(remoteServiceName, configuration) 
        { 
        }

        internal override HttpContent SerialiseBody<T>(T body)
        {
            return JsonContent.Create(body);
        }

        internal override async Task<T?> RawDeserialise<T>(HttpContent content) where T : default
        {
            // With no options passed, ReadFromJsonAsync applies the System.Text.Json web defaults.
            return await content.ReadFromJsonAsync<T>();
        }
    }
}
