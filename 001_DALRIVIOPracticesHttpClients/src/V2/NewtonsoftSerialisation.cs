/*
 * Writes request bodies as UTF-8 JSON text and reads response bodies back from text with
 * Newtonsoft.Json. One settings object is held per instance.
 */
using System.Diagnostics;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace DALRIVIO.Practices.HttpClients.V2
{
    internal class NewtonsoftSerialisation : ISerialisationBehaviour
    {
        /// <summary>
        /// Hidden from debugger variable views.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly JsonSerializerSettings customSerialiserSettings;

        /// <summary>
        /// Null settings leave Newtonsoft on its default behaviour.
        /// </summary>
        public NewtonsoftSerialisation(JsonSerializerSettings customSerialiserSettings)
            => this.customSerialiserSettings = customSerialiserSettings;

        public HttpContent SerialiseBody(object body)
        {
            var encodedObject = JsonConvert.SerializeObject(body, customSerialiserSettings);
            // The JSON content type is set explicitly so the receiver parses the body as JSON.
            return new StringContent(encodedObject, Encoding.UTF8, "application/json");
        }

        public async Task<T> RawDeserialise<T>(HttpContent content)
        {
            // The whole body is buffered as a string before parsing.
            var contentText = await content.ReadAsStringAsync();
            // The custom settings are applied when reading as well as when writing.
            return JsonConvert.DeserializeObject<T>(contentText, customSerialiserSettings);
        }
    }
}
