/*
 * Base for clients of one remote service. Derived classes supply body serialisation and
 * deserialisation, while this class builds URLs, attaches the configured headers, sends through
 * the shared HttpClient and turns responses into results. Exceptions from SendAsync come back as
 * an API error rather than being thrown. Callers send first, then read the response with
 * ConvertToData, ConvertToError or ConvertToOutcome.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using DALRIVIO.Practices.Internal;
using DALRIVIO.Practices.Outcomes;

namespace DALRIVIO.Practices.HttpClients;

public abstract class ServiceClientBase
{
	protected readonly ClientConfiguration configuration;
	protected readonly string remoteServiceName;

	internal ServiceClientBase(string remoteServiceName, ClientConfiguration configuration)
	{
		this.remoteServiceName = remoteServiceName;
		this.configuration = configuration;
	}

	internal abstract HttpContent SerialiseBody<T>(T body);

	internal abstract Task<T> RawDeserialise<T>(HttpContent content);

	protected internal async Task<ServiceResult<HttpResponseMessage>> Post<T>(string relativeUrl, T body)
	{
		var url = configuration.ServiceBaseUrl + relativeUrl;
		var content = SerialiseBody(body);

		return await Request(url, HttpMethod.Post, content, configuration.Headers);
	}

	protected async Task<ServiceResult<HttpResponseMessage>> Put<T>(string relativeUrl, T body)
	{
		var url = configuration.ServiceBaseUrl + relativeUrl;
		var content = SerialiseBody(body);

		return await Request(url, HttpMethod.Put, content, configuration.Headers);
	}

	protected Task<ServiceResult<HttpResponseMessage>> Delete(string relativeUrl)
	{
		var url = configuration.ServiceBaseUrl + relativeUrl;

		return Request(url, HttpMethod.Delete, null, configuration.Headers);
	}

	protected Task<ServiceResult<HttpResponseMessage>> Get(string relativeUrl)
	{
		var url = configuration.ServiceBaseUrl + relativeUrl;

		return Request(url, HttpMethod.Get, null, configuration.Headers);
	}

	private async Task<ServiceResult<HttpResponseMessage>> Request(
		string url,
		HttpMethod method,
		HttpContent? body,
		IEnumerable<SimpleHeader>? headers)
	{
		var request = new HttpRequestMessage {RequestUri = new Uri(url), Content = body, Method = method};

		if (body != null)
		{
			request.Content = body;
		}

		if (headers != null)
		{
			foreach (var header in headers)
			{
				// Headers go on each request message rather than on the client defaults, so
				// services sharing the one HttpClient don't see each other's headers.
				request.Headers.Add(header.Header, header.Value);
			}
		}

		try
		{
			var response = await ClientCore.Client.SendAsync(request);
			return response;
		}
		catch (Exception ex)
		{
			// The optional logger sees the exception first. The caller then gets a
			// ConnectionFailedOrTimeout API error whose inner error carries the full exception
			// text.
			Setup.ExceptionLogger?.Invoke(ex);

			var innerError = ClientCore.Errors.Internal(PracticesErrorIds.HttpClient.UnhandledException, ex.ToString());
			var outerError = ClientCore.Errors.Api(PracticesErrorIds.HttpClient.ConnectionFailedOrTimeout, $"An API call to {remoteServiceName} failed to connect or timed out.", innerError);
			return outerError;
		}
	}

	/// <summary>
	/// Converts an HTTP response into the client-level data type
	/// This will process the outcome JSON if need be.
	/// </summary>
	protected internal async Task<ServiceResult<T>> ConvertToData<T>(HttpResponseMessage httpResponse)
	{
		var status = httpResponse.StatusCode;
		// A 418 counts as carrying a readable payload only while Treat418AsSuccess is on. With it
		// off, a 418 falls through to GenericError like any other 4xx.
		var hasApplicationError = status == Setup.ApplicationErrorStatusCode && Setup.Treat418AsSuccess;
		var isNormalPayloadExpected = hasApplicationError || httpResponse.IsSuccessStatusCode;
		if (!isNormalPayloadExpected)
		{
			// This statement means the response had failure status 4xx or 5xx, but our API did not include an application failure payload
			// i.e. we don't know what failure has happened. This is Bad.
			return await GenericError(status, httpResponse);
		}

		// Both 2xx and accepted 418 bodies are read as T, so T must fit both the success payload
		// and the application-error payload.
		return await ReadContentToEntity<T>(httpResponse.Content);
	}

	/// <summary>
	/// Converts an HTTP response into the client-level data type
	/// This will process the outcome JSON if need be.
	/// </summary>
	protected async Task<ServiceResult<T>> ConvertToError<T>(HttpResponseMessage httpResponse)
	{
		// Reads the body as T whatever the status, for callers that already know the response
		// holds an error payload.
		return await ReadContentToEntity<T>(httpResponse.Content);
	}

	private async Task<ServiceResult<T>> ReadContentToEntity<T>(HttpContent content)
	{
		try
		{
			var payload = await RawDeserialise<T>(content);

			return payload;
		}
		catch (Exception ex)
		{
			// Any deserialisation exception is logged and returned as a DeserialisationError API
			// error instead of being thrown.
			Setup.ExceptionLogger?.Invoke(ex);

			var innerError = ClientCore.Errors.Internal(PracticesErrorIds.HttpClient.UnhandledException, ex.ToString());
			var outerError = ClientCore.Errors.Api(PracticesErrorIds.HttpClient.DeserialisationError, $"An API call to {remoteServiceName} returned invalid JSON", innerError);
			return outerError;
		}
	}

	protected async Task<ServiceOutcome> ConvertToOutcome(HttpResponseMessage httpResponse)
	{
		var status = httpResponse.StatusCode;
		// Only 2xx counts as success here; a 418 gets no special treatment and goes to
		// GenericError.
		if (httpResponse.IsSuccessStatusCode)
			return ServiceOutcome.Success();

		return await GenericError(status, httpResponse);
	}

	private async Task<ErrorDetail> GenericError(HttpStatusCode statusCode, HttpResponseMessage response)
	{
		var inner = await TryGetInnerHttpError(response);
		var outer = ClientCore.Errors.Api(
			PracticesErrorIds.HttpClient.NegativeHttpStatus,
			$"Unexpected HTTP status from the {remoteServiceName}: {statusCode}",
			inner);

		return outer;
	}

	private async Task<ErrorDetail?> TryGetInnerHttpError(HttpResponseMessage response)
	{
		// A missing or empty body yields no inner error, so the outer error stands alone.
		if (response.Content == null)
			return null;

		var body = await response.Content.ReadAsStringAsync();
		if (string.IsNullOrEmpty(body))
			return null; // no response body expected

		// Keeps at most the first 500 characters; for example, a 1,200-character page is cut to
		// its first 500.
		if (body.Length > 500)
		{
			body = body.Substring(0, 500); // trim off a random blob of HTML (Nginx error message)
		}

		var inner = ClientCore.Errors.Internal(PracticesErrorIds.HttpClient.RawErrorBody, body);
		return inner;
	}
}
