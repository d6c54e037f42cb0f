using System.Net.Sockets;
using MvvmCross.Commands;
using Newtonsoft.Json.Linq;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class JobBridgeScreensTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task Job_bridge_named_by_the_fleet_asks_its_PIN_server_for_the_job_and_the_base_offers_the_job_of_that_PIN()
    {
        using var web = new HttpServer();
        web.Files["/pin"] = "{\"message\":\"\",\"errors\":[]}";
        UdpClient? server = null;
        try
        {
            server = await LogOnToFleetAsync(web, 45, $"<Settings><Devices>LorririaJobBridge|PinServerUrl={web.Url}|JobApi=pin</Devices></Settings>");
            var home = await ShowAsync<HomeViewModel>();
            Assert.True(home.JobBridgeCommand.CanExecute(null));
            var shown = ScreensShown;
            home.JobBridgeCommand.Execute(null);
            var bridge = Screen<JobBridgeViewModel>(shown);
            bridge.JobPin = 1234;
            shown = ScreensShown;
            await ((MvxAsyncCommand)bridge.SubmitCommand).ExecuteAsync();

            var body = JObject.Parse(Assert.Single(web.Received, r => r.Path == "/pin").Body);
            Assert.Equal((1234, 42), ((int?)body["bookingPin"], (int?)body["driverNumber"]));
            Screen<HomeViewModel>(shown);
            Assert.True(AppState.Vehicle.IsWaitingPinRequestedJob);

            // The base's job with the PIN as its order number is offered and ends the wait.
            await AcceptJobAsync(server, 20, new JobPacket { JobIndex = 20, OrderNumber = "1234" }.ToByte());
            Assert.False(AppState.Vehicle.IsWaitingPinRequestedJob);
        }
        finally
        {
            AppState.Vehicle.ClearPendingRequestPinJob();
            AppState.Jobs.ClearDriver();
            AppState.Jobs.PersistOnboardJobs();
            await LeaveFleetAsync(web, 45, server);
        }
    }
}
