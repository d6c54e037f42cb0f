/*
 * An immutable holder for one request's full URL, HTTP verb and optional body, passed from
 * ApiClient to the call performer.
 */
using System.Net.Http;

namespace DALRIVIO.Practices.HttpClients.V2
{
    internal class ApiRequest 
    {
        public string FullUrl { get; }
        public HttpMethod HttpVerb { get; }
        public object PostBody { get; }

        public ApiRequest(string fullUrl, HttpMethod httpVerb, object postBody)
        {
            FullUrl = fullUrl;
            HttpVerb = httpVerb;
            PostBody = postBody;
        }
    }
}
