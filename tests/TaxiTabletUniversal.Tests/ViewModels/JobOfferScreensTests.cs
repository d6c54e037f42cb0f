using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class JobOfferScreensTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task Job_offer_accepted_sends_job_accept()
    {
        using var server = await DispatchServerAsync();
        await LogOnAsync(server);
        Assert.Equal(17, (await AcceptJobAsync(server, 17)).IndexNumber);

        await SendAsync(server, MessageType.JOB_DEALLOCATE, new JobDeallocateResponse { IndexNumber = 17 }.ToByte());
        await UntilAsync(() => !AppState.Jobs.IsOnJob);
        await LogOffAsync(server);
    }
}
