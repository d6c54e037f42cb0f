using MvvmCross;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class JobOfferScreensTests
{
    [Fact]
    public async Task Job_offer_accepted_sends_job_accept()
    {
        using var server = await Screens.DispatchServerAsync();
        await Screens.LogOnAsync(server);
        var offer = Mvx.IoCProvider!.Resolve<JobOfferViewModel>();

        await Screens.SendAsync(server, MessageType.JOB_PACKET, new JobPacket { JobIndex = 17 }.ToByte());
        for (var i = 0; i < 100 && offer.JobOffer == null; i++)
            await Task.Delay(100);
        offer.AcceptJobOfferCommand.Execute(null);

        var accept = new JobAccept();
        accept.Parse((await Screens.ReceiveAsync(server, MessageType.JOB_ACCEPT))!.Payload);
        Assert.Equal(17, accept.IndexNumber);

        await Screens.SendAsync(server, MessageType.JOB_DEALLOCATE, new JobDeallocateResponse { IndexNumber = 17 }.ToByte());
        for (var i = 0; i < 50 && AppState.Jobs.IsOnJob; i++)
            await Task.Delay(100);
        await Screens.LogOffAsync(server);
    }
}
