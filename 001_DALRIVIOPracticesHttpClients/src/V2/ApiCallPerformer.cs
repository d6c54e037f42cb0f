using System;
using System.Net.Http;
using System.Threading.Tasks;
using DALRIVIO.Practices.Internal;
using DALRIVIO.Practices.Outcomes;

namespace DALRIVIO.Practices.HttpClients.V2;

internal class ApiCallPerformer : IApiCall
{
	private readonly ApiRequest apiRequest;
	private readonly ServiceDefinition serviceConfig;
	private IHttpFailureInterpreter? customErrorHandler = null;

	public ApiCallPerformer(ApiRequest apiRequest, ServiceDefinition serviceConfig)
	{
		this.apiRequest = apiRequest;
		this.serviceConfig = serviceConfig;
	}

	/// <summary>
	/// A transport or HTTP failure stops before the interpreter is asked to read data.
	/// </summary>
	public async Task<ServiceResult<TData>> AsData<TData>()
	{
		var result = await MakeRequest();
		if (!result) return result.Error;
		var reader = result.Value;

		// The interpreter is non-null only when the builder sequence chose an API format before
		// Build.
		return await serviceConfig.ApiInterpreter!.ReadSuccessData<TData>(reader);
	}

	public async Task<ServiceOutcome> AsOutcome()
	{
		var result = await MakeRequest();
		if (!result) return result.Error;
		
		// The response body is not read; only the status decides success.
		return ServiceOutcome.Success();
	}

	/// <summary>
	/// Mutates this call and returns it, so the handler applies to every later AsData or AsOutcome
	/// on the same object.
	/// </summary>
	public IApiCall WithCustomErrors(IHttpFailureInterpreter errorHandler)
	{
		customErrorHandler = errorHandler;
		return this;
	}
	
	private async Task<ServiceResult<IContentReader>> MakeRequest()
	{
		var httpRequest = BuildHttpRequest();

		var response = await SendRequestGuarded(httpRequest);
		if (!response) return response.Error;

		var httpResponse = response.Value;
		
		// Status must be checked before the body is handed back, so error payloads are never read
		// as success data.
		var outcome = await CheckForErrors(httpResponse);
		if (!outcome) return outcome.Error;

		return new ResponseContentReader(httpResponse.Content, serviceConfig);
	}

	private HttpRequestMessage BuildHttpRequest()
	{
		var request = new HttpRequestMessage {RequestUri = new Uri(apiRequest.FullUrl), Method = apiRequest.HttpVerb};

		if (apiRequest.PostBody != null)
		{
			// The serialiser is set by Build's fallback, so it is non-null for services built
			// through ServiceBuilder.
			request.Content = serviceConfig.Serialisation!.SerialiseBody(apiRequest.PostBody);
		}

		foreach (var header in serviceConfig.Headers)
		{
			request.Headers.Add(header.Header, header.Value);
		}

		return request;
	}

	private async Task<ServiceResult<HttpResponseMessage>> SendRequestGuarded(HttpRequestMessage httpRequest)
	{
		try
		{
			var response = await ClientCore.Client.SendAsync(httpRequest);
			return response;
		}
		catch (Exception ex)
		{
			Setup.ExceptionLogger?.Invoke(ex);

			var innerError = ClientCore.Errors.Internal(PracticesErrorIds.HttpClient.UnhandledException, ex.ToString());
			var outerError = ClientCore.Errors.Api(PracticesErrorIds.HttpClient.ConnectionFailedOrTimeout, $"An API call to {serviceConfig.DisplayName} failed to connect or timed out.", innerError);
			return outerError;
		}
	}
	
	private async Task<ServiceOutcome> CheckForErrors(HttpResponseMessage response)
	{
		// A 418 is always read as an application error here, regardless of
		// Setup.Treat418AsSuccess.
		if (response.StatusCode == Setup.ApplicationErrorStatusCode)
		{
			// using HTTP 418 as our way of indicating an error has occurred in the process
			// and we successfully formed an error response.

			// That is the case as long as:
			// this statement means the download part was successful
			// but the app on the other side returned a failure.
			// I.e. app-level problem, but normal HTTP flow
			
			var reader = new ResponseContentReader(response.Content, serviceConfig);
			// A null error detail from the interpreter converts to the returned outcome; what that
			// outcome then means depends on ServiceOutcome's conversion.
			var errorDetail = await serviceConfig.ApiInterpreter!.ReadError(reader);
			return errorDetail;
		}

		if (!response.IsSuccessStatusCode)
		{
			// This statement means the response has returned 4xx or 5xx
			// but our API did not include an application failure payload we could process.
			var error = await DescribeGenericHttpFailure(response);
			return error;
		}
		
		return ServiceOutcome.Success();
	}

	private async Task<ErrorDetail> DescribeGenericHttpFailure(HttpResponseMessage response)
	{
		// A custom handler replaces the default description entirely, including the body excerpt.
		if (customErrorHandler != null)
		{
			return await customErrorHandler.MakeErrorDetail(response);
		}
		
		// Use bespoke error handler here, or build a default one
		var inner = await TryGetInnerHttpError(response);
		var outer = ClientCore.Errors.Api(
			PracticesErrorIds.HttpClient.NegativeHttpStatus,
			$"Unexpected HTTP status from the {serviceConfig.DisplayName}: {response.StatusCode}",
			inner);

		return outer;
	}

	private async Task<ErrorDetail?> TryGetInnerHttpError(HttpResponseMessage response)
	{
		// N.B. this will be only processed client-side when we don't get a proper ApiOutcome payload to process

		if (response.Content == null)
			return null;

		var body = await response.Content.ReadAsStringAsync();
		if (string.IsNullOrEmpty(body))
			return null; // no response body expected

		// Keeps at most the first 500 characters of the body, matching ServiceClientBase.
		if (body.Length > 500)
		{
			body = body.Substring(0, 500); // trim off a random blob of HTML (Nginx error message)
		}

		var inner = ClientCore.Errors.Internal(PracticesErrorIds.HttpClient.RawErrorBody, body);
		return inner;
	}
}
