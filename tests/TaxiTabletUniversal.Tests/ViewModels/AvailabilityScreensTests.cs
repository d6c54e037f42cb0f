/*
 * Covers two screens against a test dispatch server. Going available on the external availability
 * screen must send an EVENT_NOTIFICATION and leave the vehicle pending. A HOLD_RESPONSE from the
 * base must open the hold screen, whose resume command sends a HOLD_REQUEST with the hold off. The
 * vehicle flags each test sets are reset in finally for the tests that follow.
 */
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.ViewModels;

[Collection("AppState")]
public class AvailabilityScreensTests(AppStartFixture app) : ScreenTests(app)
{
    [Fact]
    public async Task Going_available_asks_dispatch_and_stays_pending_until_it_answers()
    {
        using var server = await DispatchServerAsync();
        var availability = await ShowAsync<ExternalAvailabilityViewModel>();
        try
        {
            availability.GoAvailableCommand.Execute(null);

            var notification = new EventNotification();
            // The received frame's payload is parsed back into an EventNotification so its event
            // and action can be compared as a pair.
            notification.Parse((await ReceiveAsync(server, MessageType.EVENT_NOTIFICATION))!.Payload);
            Assert.Equal((EventNotification.EventType.ExternalAvailability, EventNotification.ActionType.Available),
                (notification.NotificationEvent, notification.NotificationAction));
            Assert.True(AppState.Vehicle.ExternalSystem_IsLoggingOn);
        }
        finally
        {
            AppState.Vehicle.ExternalSystem_IsLoggingOn = false;
        }
    }

    [Fact]
    public async Task Hold_granted_by_the_base_shows_its_time_and_resume_asks_to_come_off_hold()
    {
        using var server = await DispatchServerAsync();
        await LogOnAsync(server);
        // Counting the screens shown before the base answers lets Screen<HoldViewModel> look only
        // at screens opened afterwards.
        var after = app.Shown.Count;
        try
        {
            await SendAsync(server, MessageType.HOLD_RESPONSE, new HoldResponse { HoldTime = 5 }.ToByte());
            var hold = Screen<HoldViewModel>(after);
            // HoldTime 5 yields 300 seconds remaining, so the base's hold time counts minutes.
            Assert.Equal(300, hold.SecondsRemaining);

            hold.ResumeCommand.Execute(null);

            var request = new HoldRequest();
            request.Parse((await ReceiveAsync(server, MessageType.HOLD_REQUEST))!.Payload);
            Assert.False(request.HoldOn);
        }
        finally
        {
            AppState.Vehicle.HoldTimeRemaining = 0;
        }
        await LogOffAsync(server);
    }
}
