using System.Net.Sockets;
using Newtonsoft.Json.Linq;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.SettlementServices.Models;
using TaxiTabletUniversal.Tests.Droid;
using TaxiTabletUniversal.Tests.ViewModels;

namespace TaxiTabletUniversal.Tests.Jobs;

/// <summary>Background uploads (N8) to the servers the city settings name.</summary>
[Collection("AppState")]
public class BackgroundUploadTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task Trip_record_is_posted_to_the_settlement_service_with_its_key_and_then_dropped()
    {
        using var web = new HttpServer();
        var meter = AppState.ConfigModules.VehicleSettings.MeterSettings;
        var index = 0;
        meter.Parse([0x01, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0], ref index, 13); // soft meter on
        UdpClient? server = null;
        try
        {
            server = await LogOnToFleetAsync(web, 38, $"<Settings><IsIvtVehicle>true</IsIvtVehicle><SettlementServiceBaseUri>{web.Url}settle</SettlementServiceBaseUri>"
                + "<SettlementServiceTripDataApi>trips</SettlementServiceTripDataApi><SettlementServiceApiKeyName>X-Key</SettlementServiceApiKeyName>"
                + "<SettlementServiceApiKeyValue>k1</SettlementServiceApiKeyValue></Settings>");

            await AppState.SettlementWeb.PushTripDataAsync(new TripItem { Action = "job_end", TripNumber = "T-77", CarNumber = "123" });

            await UntilAsync(() => web.Received.Any(r => r.Body.Contains("T-77")));
            var (path, headers, text) = web.Received.First(r => r.Body.Contains("T-77"));
            var body = JObject.Parse(text);
            Assert.Equal(("/settle/trips", "k1"), (path, headers["X-Key"]));
            Assert.Equal(("job_end", "T-77"), ((string?)body["action"], (string?)body["tripNumber"]));
            Assert.True(SpinWait.SpinUntil(() => AppState.Storage.RetrieveSettlementTrips().Count == 0, TimeSpan.FromSeconds(5)));
        }
        finally
        {
            index = 0;
            meter.Parse([0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0], ref index, 13);
            await LeaveFleetAsync(web, 38, server);
        }
    }
}
