using DALRIVIO.Practices.Outcomes;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace DALRIVIO.Practices.HttpClients.V2
{
    /// <summary>
    /// Possible configuration options for API calls, which can vary by quality of service.
    /// </summary>
    public interface IApiBehaviourOptions
    {
        /// <summary>
        /// This is the standard format of REST API as designed pre-2022. Method calls all return the data, and are disposable when not used.
        /// </summary>
        ISetOptionalParts Original_2020();

        /// <summary>
        /// High-volume API for modern 2022 APIs. Method calls do nothing until invoked. Successful responses do not embed contents inside a wrapper.
        /// </summary>
        ISetOptionalParts NoWrap_2022_06();
    }

    /// <summary>
    /// Provides a fluent interface to configure a client
    /// </summary>
    public interface ISerialisationOptions
    {
        /// <summary>
        /// Uses Newtonsoft.Json for serialisation.
        /// This matches the default settings of Newtonsoft when called without arguments.
        /// </summary>
        ISetOptionalParts LegacyNewtonsoft(JsonSerializerSettings customSerialiserSettings = null);

        /// <summary>
        /// Uses the built-in System.Text.Json for serialisation.
        /// It is roughly 60% faster, but does not match the behaviour of Newtonsoft for null fields or property types.
        /// </summary>
        ISetOptionalParts FastSystemTextJson();
    }

    /// <summary>
    /// Provides a fluent interface to configure a client
    /// </summary>
    public interface ISetOptionalParts
    {
        /// <summary>
        /// Choose how JSON data is serialised over the wire. Performance varies greatly.
        /// </summary>
        ISerialisationOptions WithSerialisation();
        
        /// <summary>
        /// Add a header to every request.
        /// Used for purposes like authentication.
        /// </summary>
        ISetOptionalParts WithHeader(string header, string value);

        /// <summary>
        /// Create a client that can call a single API serviceConfig
        /// </summary>
        ApiService Build();
    }

    /// <summary>
    /// Top level configuration for clients of an API service.
    /// </summary>
    public interface ISetApiBehaviour
    {
        /// <summary>
        /// Configure common parts for a client of a microservice API
        /// </summary>
        IApiBehaviourOptions WithApiFormat();
    }

    /// <summary>
    /// Top level configuration for clients of an API service.
    /// </summary>
    public interface ISetBaseUrl
    {
        /// <summary>
        /// Configure common parts for a client of an external system
        /// </summary>
        ISetApiBehaviour WithBaseUrl(string baseUrl);
    }

    /// <summary>
    /// A low-level client for API service calls
    /// </summary>
    public interface IApiClient
    {
        /// <summary>
        /// Each method only builds a call; the request is sent when the returned IApiCall is
        /// awaited.
        /// </summary>
        IApiCall Get(string relativeUrl);
        IApiCall Delete(string relativeUrl);
        /// <summary>
        /// DELETE with a body, for services that take the target in the payload rather than the
        /// URL.
        /// </summary>
        IApiCall Delete(string relativeUrl, object data);
        IApiCall Post(string relativeUrl, object data);
        IApiCall Put(string relativeUrl, object data);
    }

    /// <summary>
    /// Performs API calls
    /// </summary>
    public interface IApiCall
    {
        /// <summary>
        /// Discard non-exceptional return value
        /// </summary>
        Task<ServiceOutcome> AsOutcome();

        /// <summary>
        /// Deserialise and return data
        /// </summary>
        Task<ServiceResult<TData>> AsData<TData>();

        /// <summary>
        /// Replace the error handler with custom logic.
        /// Use this if you are not completely in control of the service you are calling
        /// </summary>
        IApiCall WithCustomErrors(IHttpFailureInterpreter errorHandler);
    }

    /// <summary>
    /// Turns a response body into typed data, reporting a parse failure as an error result rather
    /// than an exception.
    /// </summary>
    internal interface IContentReader
    {
        /// <summary>
        /// Parse failures come back as an error result, so callers branch on the result instead of
        /// catching.
        /// </summary>
        Task<ServiceResult<T>> ReadContentToEntity<T>();
    }
    /// <summary>
    /// Provide alternative mapping of error responses,
    /// when calling an API that was not written by you.
    /// </summary>
    public interface IHttpFailureInterpreter
    {
        /// <summary>
        /// Convert an HttpResponseMessage indicating failure (non 2xx status code),
        /// into an error detail. This may include reading the response body.
        /// </summary>
        Task<ErrorDetail> MakeErrorDetail(HttpResponseMessage failureResponse);
    }

    /// <summary>
    /// Hides which JSON engine is in use, so request and response handling stay the same whichever
    /// engine is chosen.
    /// </summary>
    internal interface ISerialisationBehaviour
    {
        /// <summary>
        /// The returned content must carry a JSON content type, because it is sent as the request
        /// body unchanged.
        /// </summary>
        HttpContent SerialiseBody(object body);

        /// <summary>
        /// This may throw on malformed input; wrapping that into an error detail is the caller's
        /// job.
        /// </summary>
        Task<T> RawDeserialise<T>(HttpContent content);
    }

    /// <summary>
    /// Lets each API format decide whether success data is wrapped and how error bodies are read.
    /// </summary>
    internal interface IApiInterpreter
    {
        /// <summary>
        /// A success body may be the data itself or a wrapper around it, depending on the chosen
        /// format.
        /// </summary>
        Task<ServiceResult<TData>> ReadSuccessData<TData>(IContentReader reader);
        /// <summary>
        /// Only for failure responses, reading the body into an error detail.
        /// </summary>
        Task<ErrorDetail> ReadError(IContentReader reader);
    }
}
