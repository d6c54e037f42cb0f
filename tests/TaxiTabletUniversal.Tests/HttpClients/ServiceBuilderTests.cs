using System.Net;
using System.Net.Sockets;
using System.Text;
using DALRIVIO.Practices.HttpClients.V2;
using DALRIVIO.Practices.Outcomes;
using Newtonsoft.Json;

namespace TaxiTabletUniversal.Tests.HttpClients;

public class ServiceBuilderTests
{
    public record Driver(string Name);

    [Fact]
    public async Task V2_client_returns_data_on_200_and_the_servers_error_on_418()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        using var server = new HttpListener();
        server.Prefixes.Add($"http://127.0.0.1:{port}/");
        server.Start();
        var serving = Task.Run(async () =>
        {
            for (var i = 0; i < 2; i++)
            {
                var context = await server.GetContextAsync();
                var known = context.Request.Url!.AbsolutePath.EndsWith("/7");
                ServiceOutcome missing = new CustomErrors(7).User(4, "No such driver");
                var body = known ? JsonConvert.SerializeObject(new Driver("Ann")) : JsonConvert.SerializeObject(missing.ToApi().Error);
                context.Response.StatusCode = known ? 200 : 418;
                var bytes = Encoding.UTF8.GetBytes(body);
                await context.Response.OutputStream.WriteAsync(bytes);
                context.Response.Close();
            }
        });

        var client = ServiceBuilder.Start("Drivers API").WithBaseUrl($"http://127.0.0.1:{port}")
            .WithApiFormat().NoWrap_2022_06().WithSerialisation().LegacyNewtonsoft().Build().MakeClient("drivers");
        var found = await client.Get("7").AsData<Driver>();
        var notFound = await client.Get("8").AsData<Driver>();
        await serving.WaitAsync(TimeSpan.FromSeconds(10));

        Assert.True(found);
        Assert.Equal("Ann", found.Value.Name);
        Assert.False(notFound);
        Assert.Equal("7.4", notFound.Error.FullDisplayCode);
        Assert.Equal("No such driver", notFound.Error.Message);
    }
}
