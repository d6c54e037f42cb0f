/*
 * Takes a mobility-workflow booking through its passenger and fare screens. MobilityBooking
 * serialises a two-leg job, a pickup then a destination, and AcceptJobAsync puts it on the
 * vehicle. Navigating to the passenger screen for leg 0 must lead to the fare screen, and back
 * must return. A JOB_DEALLOCATE for the same index then takes the job off before logging off.
 */
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Core.ViewModels.BELBENIA;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class BelbeniaScreensTests(AppStartFixture app) : ScreenTests(app)
{
    // A BELBENIA (mobility workflow) booking: Ann Lee's pickup, then the destination.
    static byte[] MobilityBooking()
    {
        var job = new JobData();
        (job.JobPacket.JobIndex, job.JobPacket.JobNumber, job.JobPacket.IsWorkflowTypePresent) = (21, 98765, true);
        job.JobPacket.JobLocations.Enqueue(new JobLocation(job, 0) { IsPickup = true, CustomerName = "Ann Lee" });
        job.JobPacket.JobLocations.Enqueue(new JobLocation(job, 1) { IsDestination = true });
        // With IsWorkflowTypePresent set, the serialised packet ends in a workflow byte, which is
        // then set to Mobility.
        var packet = job.JobPacketData;
        packet[^1] = (byte)JobPacket.WorkflowType.Mobility; // the workflow byte closes the packet
        return packet;
    }

    [Fact]
    public async Task Belbenia_first_pickup_passengers_lead_to_the_fare_of_that_pickup_and_back()
    {
        using var server = await DispatchServerAsync();
        await LogOnAsync(server);
        await AcceptJobAsync(server, 21, MobilityBooking());
        Assert.True(AppState.Jobs.CurrentJobIsBELBENIA);

        // A snapshot is taken before each step so Screen<T> finds the screen that step opened and
        // not an earlier one.
        var shown = ScreensShown;
        await AppState.PageNav.NavigateAsync<BELBENIASelectPassengersViewModel, JobLocationParameter>(new() { JobNumber = 98765, JobLegIndex = 0 });
        var passengers = Screen<BELBENIASelectPassengersViewModel>(shown);
        shown = ScreensShown;
        passengers.PassengersSelectedCommand.Execute(null);
        var fare = Screen<BELBENIASelectFareViewModel>(shown);
        Assert.Equal("Ann Lee", fare.CustomerText);
        Assert.False(fare.CanPerform); // the first pickup's tariff is the driver's to choose
        shown = ScreensShown;
        fare.BackCommand.Execute(null);
        Screen<BELBENIASelectPassengersViewModel>(shown);

        await SendAsync(server, MessageType.JOB_DEALLOCATE, new JobDeallocateResponse { IndexNumber = 21 }.ToByte());
        // The deallocation is handled asynchronously, so the test polls until the job is gone
        // before asserting it.
        await UntilAsync(() => !AppState.Jobs.IsOnJob);
        Assert.False(AppState.Jobs.IsOnJob);
        await LogOffAsync(server);
    }
}
