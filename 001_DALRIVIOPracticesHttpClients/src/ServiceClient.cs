/*
 * Does the same body serialisation and deserialisation work for ServiceClientBase with
 * Newtonsoft.Json, and both directions share one settings object.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace DALRIVIO.Practices.HttpClients
{
    public class ServiceClient : ServiceClientBase
    {
        /// <summary>
        /// Not assigned in this class; a subclass can set it, and while it is null Json.NET uses
        /// its default settings.
        /// </summary>
        protected JsonSerializerSettings customSerialiserSettings;

        protected internal ServiceClient(string remoteServiceName, ClientConfiguration configuration)
            : base(remoteServiceName, configuration)
        {
        }

        internal override HttpContent SerialiseBody<T>(T body)
        {
            var payload = JsonConvert.SerializeObject(body, customSerialiserSettings);
            // Sends the JSON text as UTF-8 with an application/json content type.
            return new StringContent(payload, System.Text.Encoding.UTF8, "application/json");
        }

        internal override async Task<T?> RawDeserialise<T>(HttpContent content) where T : default
        {
            // Buffers the whole body as text before parsing.
            var contentText = await content.ReadAsStringAsync();
            return JsonConvert.DeserializeObject<T>(contentText, customSerialiserSettings);
        }
    }
}
