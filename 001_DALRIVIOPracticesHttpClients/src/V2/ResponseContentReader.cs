/*
 * Turns a response body into a ServiceResult of the requested type, using the serialisation
 * behaviour from the service configuration. Any exception while reading or parsing is passed to
 * the optional Setup.ExceptionLogger. It is then converted into an API deserialisation error that
 * wraps an internal error holding the exception text, so callers receive a failed result instead
 * of an exception. The message names the target type, with generic arguments expanded.
 */
using DALRIVIO.Practices.Outcomes;
using System;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using DALRIVIO.Practices.Internal;

namespace DALRIVIO.Practices.HttpClients.V2
{
    internal class ResponseContentReader : IContentReader
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly HttpContent response;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private readonly ServiceDefinition serviceConfig;

        public ResponseContentReader(HttpContent content, ServiceDefinition serviceConfig)
        {
            response = content;
            this.serviceConfig = serviceConfig;
        }

        public async Task<ServiceResult<T>> ReadContentToEntity<T>()
        {
            try
            {
                var payload = await serviceConfig.Serialisation.RawDeserialise<T>(response);
                // The payload is returned through a conversion from T to ServiceResult<T>. The
                // error path below relies on a conversion from ErrorDetail in the same way.
                return payload;
            }
            catch (Exception exception)
            {
                // The null-conditional call makes logging optional. With no logger set, the error
                // result is still returned.
                Setup.ExceptionLogger?.Invoke(exception);
                ErrorDetail innerError = ClientCore.Errors.Internal(PracticesErrorIds.HttpClient.UnhandledException, exception.ToString(), null);
                ErrorDetail outerError = ClientCore.Errors.Api(PracticesErrorIds.HttpClient.DeserialisationError, $"An API response from {serviceConfig.DisplayName} failed to parse as "+DescribeTypeName(typeof(T)), innerError);
                return outerError;
            }
        }

        private string DescribeTypeName(Type type)
        {
            // Expands generics recursively using Type.Name, which keeps the arity suffix. For
            // example, List<Dictionary<string,int>> is described as
            // "List`1<Dictionary`2<String,Int32>>".
            if (type.IsGenericType)
            {
                var innerName = string.Join(",", type.GetGenericArguments().Select(DescribeTypeName));
                return type.Name + "<" + innerName + ">";
            }
            return type.Name;
        }
    }
}
