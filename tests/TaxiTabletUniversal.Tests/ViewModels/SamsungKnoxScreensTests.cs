using System.Net.Sockets;
using Android.App;
using Android.Content;
using Android.Telephony;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.ViewModels;

/// <summary>SamsungKnox, named in the fleet's settings file, asks its server (on 127.0.0.1) for the tablet's record.</summary>
[Collection("AppState")]
public class SamsungKnoxScreensTests(AppStartFixture app) : ScreenTests(app)
{
    private const string InfoPath = "/oapi/device/selectDeviceInfoByGoogleDeviceId";

    [Fact]
    public async Task SamsungKnox_asks_its_server_with_the_devices_google_services_id_and_stores_the_record()
    {
        using var web = KnoxServer("R52KNOX0001");
        UdpClient? server = null;
        try
        {
            server = await LogOnToFleetAsync(web, 51, Settings(web));
            await UntilAsync(() => AppState.NativeSystem.SerialNumber == "R52KNOX0001");

            var ask = web.Received.First(r => r.Path == InfoPath);
            Assert.Matches("^googleDeviceId=[0-9a-f]+$", ask.Body);
            Assert.Equal("Bearer token-0123456789abcdef", ask.Headers["Authorization"]);
            Assert.Equal("R52KNOX0001", AppState.Storage.RetrieveSamsungKnoxDeviceInfo()?.SerialNumber);
        }
        finally
        {
            await LeaveFleetAsync(web, 51, server);
        }
    }

    [Fact]
    public async Task A_sim_becoming_ready_makes_SamsungKnox_ask_its_server_again()
    {
        using var web = KnoxServer("R52KNOX0002");
        var telephony = (TelephonyManager)Application.Context.GetSystemService(Context.TelephonyService)!;
        UdpClient? server = null;
        try
        {
            server = await LogOnToFleetAsync(web, 52, Settings(web));
            await UntilAsync(() => web.Received.Any(r => r.Path == InfoPath));
            await Task.Delay(1000);
            var asked = web.Received.Count(r => r.Path == InfoPath);

            telephony.ChangeSimState(SimState.Ready);

            await UntilAsync(() => web.Received.Count(r => r.Path == InfoPath) > asked);
        }
        finally
        {
            telephony.ChangeSimState(SimState.Absent);
            await LeaveFleetAsync(web, 52, server);
        }
    }

    private static string Settings(HttpServer web) =>
        $"<Settings><Devices>SamsungKnox|ServerUrl={web.Url}|GrantType=client_credentials|ClientId=tablet|ClientSecret=secret</Devices></Settings>";

    /// <summary>The Knox server: a token for the client's credentials, and the tablet's record for its id.</summary>
    private static HttpServer KnoxServer(string serialNumber)
    {
        var web = new HttpServer();
        web.Files["/oauth/token"] = """{"access_token":"token-0123456789abcdef","token_type":"bearer","expires_in":3600,"scope":"device"}""";
        web.Files[InfoPath] = $$$"""{"resultValue":{"serialNumber":"{{{serialNumber}}}","imei":"356000000000001"}}""";
        return web;
    }
}
