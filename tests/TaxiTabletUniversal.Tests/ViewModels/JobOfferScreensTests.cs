using MvvmCross;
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
        var offer = Mvx.IoCProvider!.Resolve<JobOfferViewModel>();

        await SendAsync(server, MessageType.JOB_PACKET, new JobPacket { JobIndex = 17 }.ToByte());
        for (var i = 0; i < 100 && offer.JobOffer == null; i++)
            await Task.Delay(100);
        offer.AcceptJobOfferCommand.Execute(null);

        var accept = new JobAccept();
        accept.Parse((await ReceiveAsync(server, MessageType.JOB_ACCEPT))!.Payload);
        Assert.Equal(17, accept.IndexNumber);

        await SendAsync(server, MessageType.JOB_DEALLOCATE, new JobDeallocateResponse { IndexNumber = 17 }.ToByte());
        for (var i = 0; i < 50 && AppState.Jobs.IsOnJob; i++)
            await Task.Delay(100);
        await LogOffAsync(server);
    }
}
