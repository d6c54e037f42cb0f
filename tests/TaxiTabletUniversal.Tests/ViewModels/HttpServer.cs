using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace TaxiTabletUniversal.Tests.ViewModels;

/// <summary>
/// An HTTP server on 127.0.0.1 (a free port) until disposed: a request is answered with the file held
/// for its path (a GET without one with 404), and any request but a GET is kept with its headers and body.
/// </summary>
public sealed class HttpServer : IDisposable
{
    private readonly HttpListener _Listener = new();

    public HttpServer()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Url = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
        probe.Stop();
        _Listener.Prefixes.Add(Url);
        _Listener.Start();
        _ = ServeAsync();
    }

    public string Url { get; }

    public ConcurrentDictionary<string, string> Files { get; } = new();

    public ConcurrentQueue<(string Path, WebHeaderCollection Headers, string Body)> Received { get; } = new();

    private async Task ServeAsync()
    {
        while (true)
        {
            HttpListenerContext context;
            try
            {
                context = await _Listener.GetContextAsync();
            }
            catch (Exception)
            {
                return;
            }
            var path = context.Request.Url!.AbsolutePath;
            if (context.Request.HttpMethod != "GET")
            {
                using var reader = new StreamReader(context.Request.InputStream);
                Received.Enqueue((path, (WebHeaderCollection)context.Request.Headers, await reader.ReadToEndAsync()));
            }
            if (Files.TryGetValue(path, out var file))
            {
                await context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes(file));
            }
            else if (context.Request.HttpMethod == "GET")
            {
                context.Response.StatusCode = 404;
            }
            context.Response.Close();
        }
    }

    public void Dispose() => _Listener.Close();
}
