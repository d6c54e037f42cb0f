using System.Text;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class MobileSupervisorScreensTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task Car_status_is_requested_for_the_car_entered()
    {
        using var server = await DispatchServerAsync();
        var supervisor = await ShowAsync<MobileSupervisorViewModel>();
        supervisor.Number = "T77";

        supervisor.RequestCarStatusCommand.Execute(null);

        var request = await ReceiveAsync(server, MessageType.MOBILE_SUPERVISOR_REQUEST);
        Assert.Contains("T77", Encoding.ASCII.GetString(request!.Payload));
    }
}
