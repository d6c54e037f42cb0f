/*
 * Holds a client's base URL and header list; a null header list becomes an empty one, and changing
 * a header produces a new configuration instead of editing this one.
 */
using System.Collections.Generic;
using System.Linq;

namespace DALRIVIO.Practices.HttpClients;

public class SimpleHeader
{
	public SimpleHeader(string header, string value)
	{
		Header = header;
		Value = value;
	}

	public string Header { get; }

	public string Value { get; }

	public override string ToString()
	{
		return Header + " " + Value;
	}
}

public class ClientConfiguration
{
	public ClientConfiguration(string serviceBaseUrl, List<SimpleHeader>? headers = null)
	{
		ServiceBaseUrl = serviceBaseUrl;
		Headers = headers ?? new List<SimpleHeader>();
	}

	public string ServiceBaseUrl { get; }

	public List<SimpleHeader> Headers { get; }

	public override string ToString()
	{
		return $"{ServiceBaseUrl} ({Headers.Count} headers)";
	}

	/// <summary>
	/// Drops every header whose name equals headerName exactly (case-sensitive), then appends the
	/// new one. For example, [A:1, B:2] with (A, 3) gives [B:2, A:3], and this instance is left
	/// unchanged.
	/// </summary>
	public ClientConfiguration CopyWithNewHeader(string headerName, string headerValue)
	{
		var newHeaders = new List<SimpleHeader>();
		newHeaders.AddRange(Headers.Where(i => i.Header != headerName));
		newHeaders.Add(new SimpleHeader(headerName, headerValue));

		return new ClientConfiguration(ServiceBaseUrl, newHeaders);
	}
}
