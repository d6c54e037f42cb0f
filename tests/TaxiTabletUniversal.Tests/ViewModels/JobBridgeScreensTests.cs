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
        using var pinServer = WebServer(out var url);
        LoadDevices($"LorririaJobBridge|PinServerUrl={url}|JobApi=pin");
        using var server = await DispatchServerAsync();
        await LogOnAsync(server);
        try
        {
            var home = await ShowAsync<HomeViewModel>();
            Assert.True(home.JobBridgeCommand.CanExecute(null));
            var shown = ScreensShown;
            home.JobBridgeCommand.Execute(null);
            var bridge = Screen<JobBridgeViewModel>(shown);
            bridge.JobPin = 1234;
            shown = ScreensShown;
            var submitting = ((MvxAsyncCommand)bridge.SubmitCommand).ExecuteAsync();

            var context = await pinServer.GetContextAsync().WaitAsync(TimeSpan.FromSeconds(10));
            using var reader = new StreamReader(context.Request.InputStream);
            var body = JObject.Parse(await reader.ReadToEndAsync());
            await context.Response.OutputStream.WriteAsync("{\"message\":\"\",\"errors\":[]}"u8.ToArray());
            context.Response.Close();
            await submitting;
            Assert.Equal(("/pin", 1234, 42), (context.Request.Url!.AbsolutePath, (int?)body["bookingPin"], (int?)body["driverNumber"]));
            Screen<HomeViewModel>(shown);
            Assert.True(AppState.Vehicle.IsWaitingPinRequestedJob);

            // The base's job with the PIN as its order number is offered and ends the wait.
            await AcceptJobAsync(server, 20, new JobPacket { JobIndex = 20, OrderNumber = "1234" }.ToByte());
            Assert.False(AppState.Vehicle.IsWaitingPinRequestedJob);
        }
        finally
        {
            AppState.Vehicle.ClearPendingRequestPinJob();
            LoadDevices("");
            AppState.Jobs.ClearDriver();
            AppState.Jobs.PersistOnboardJobs();
        }
        await LogOffAsync(server);
    }
}
