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
}
