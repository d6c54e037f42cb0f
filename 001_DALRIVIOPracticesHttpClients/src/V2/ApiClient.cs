/*
 * Builds request objects for one controller of a configured service. The constructor joins the
 * service base URL and the controller path once. Each verb method then joins that with its
 * relative URL and wraps the URL, the verb and an optional body in an ApiRequest. That request
 * goes to ApiCallPerformer together with the shared service configuration, and the result comes
 * back as the IApiCall the caller uses to run it.
 */
using System;
using System.Net.Http;

namespace DALRIVIO.Practices.HttpClients.V2
{
    internal class ApiClient : IApiClient
    {
        private readonly ServiceDefinition serviceConfig;
        private readonly string baseUrl;

        public ApiClient(ServiceDefinition serviceConfig, string controllerUrlPart)
        {
            this.serviceConfig = serviceConfig;
            // Joined once per client, so each request only has to append its own relative part.
            baseUrl = CombineUrlParts(serviceConfig.BaseUrl, controllerUrlPart);
        }

        public IApiCall Get(string relativeUrl)
        {
            return BuildRequest(HttpMethod.Get, relativeUrl);
        }

        public IApiCall Delete(string relativeUrl)
        {
            return BuildRequest(HttpMethod.Delete, relativeUrl);
        }

        public IApiCall Delete(string relativeUrl, object data)
        {
            return BuildRequest(HttpMethod.Delete, relativeUrl, data);
        }

        public IApiCall Post(string relativeUrl, object data)
        {
            return BuildRequest(HttpMethod.Post, relativeUrl, data);
        }

        public IApiCall Put(string relativeUrl, object data)
        {
            return BuildRequest(HttpMethod.Put, relativeUrl, data);
        }

        /// <summary>
        /// Get and the body-less Delete leave data as null, so their requests carry no body.
        /// </summary>
        private IApiCall BuildRequest(HttpMethod verb, string relativeUrl, object data = null)
        {
            var fullUrl = CombineUrlParts(baseUrl, relativeUrl);
            var request = new ApiRequest(fullUrl, verb, data);
            return new ApiCallPerformer(request, serviceConfig);
        }

        private string CombineUrlParts(string baseUrl, string relativeUrl)
        {
            // A slash is added only when neither side has one: "api" with "users" gives
            // "api/users", while "api/" with "users" or "api" with "/users" is concatenated as is.
            // A null or empty relative part returns the base unchanged.
            if (baseUrl.EndsWith("/") || string.IsNullOrEmpty(relativeUrl) || relativeUrl.StartsWith("/"))
                return baseUrl + relativeUrl;
            return baseUrl + "/" + relativeUrl;
        }
    }
}
