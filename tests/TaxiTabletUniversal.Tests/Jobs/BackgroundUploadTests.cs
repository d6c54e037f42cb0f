using System.Net;
using System.Net.Sockets;
using Newtonsoft.Json.Linq;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.SettlementServices.Models;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.Jobs;

/// <summary>Background uploads (N8) to the servers the city settings name.</summary>
[Collection("AppState")]
public class BackgroundUploadTests(AppStartFixture app)
{
    [Fact]
    public async Task Trip_record_is_posted_to_the_settlement_service_with_its_key_and_then_dropped()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        using var server = new HttpListener();
        server.Prefixes.Add($"http://127.0.0.1:{port}/");
        server.Start();
        LoadCitySettings($"<Settings><IsIvtVehicle>true</IsIvtVehicle><SettlementServiceBaseUri>http://127.0.0.1:{port}/settle</SettlementServiceBaseUri>"
            + "<SettlementServiceTripDataApi>trips</SettlementServiceTripDataApi><SettlementServiceApiKeyName>X-Key</SettlementServiceApiKeyName>"
            + "<SettlementServiceApiKeyValue>k1</SettlementServiceApiKeyValue></Settings>");
        var meter = AppState.ConfigModules.VehicleSettings.MeterSettings;
        var index = 0;
        meter.Parse([0x01, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0], ref index, 13); // soft meter on
        try
        {
            await AppState.SettlementWeb.PushTripDataAsync(new TripItem { Action = "job_end", TripNumber = "T-77", CarNumber = "123" });

            var context = await server.GetContextAsync().WaitAsync(TimeSpan.FromSeconds(10));
            using var reader = new StreamReader(context.Request.InputStream);
            var body = JObject.Parse(await reader.ReadToEndAsync());
            context.Response.Close();
            Assert.Equal(("/settle/trips", "k1"), (context.Request.Url!.AbsolutePath, context.Request.Headers["X-Key"]));
            Assert.Equal(("job_end", "T-77"), ((string?)body["action"], (string?)body["tripNumber"]));
            Assert.True(SpinWait.SpinUntil(() => AppState.Storage.RetrieveSettlementTrips().Count == 0, TimeSpan.FromSeconds(5)));
        }
        finally
        {
            index = 0;
            meter.Parse([0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0], ref index, 13);
            LoadCitySettings("<Settings/>");
        }
    }

    /// <summary>Stores the city's settings file and has the app read it, as a new fleet's settings are.</summary>
    private static void LoadCitySettings(string xml)
    {
        AppState.Storage.SaveClientSettingsFile("9901.xml", xml);
        AppState.CityFleetSettings.ResetUpdatedTime();
        AppState.CityFleetSettings.UpdateSettingsAsync("", 9901, 0, "").Wait();
    }
}
