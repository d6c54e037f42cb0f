using Android.App;
using Android.Content;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Droid.Boot;

using TaxiTabletUniversal.Tests.Droid;

namespace TaxiTabletUniversal.Tests.Jobs;

/// <summary>Android components (N10) as the system calls them.</summary>
[Collection("AppState")]
public class AndroidComponentsTests(AppStartFixture app)
{
    [Fact]
    public async Task Power_down_with_no_driver_logged_on_tells_the_base_the_app_closed()
    {
        using var dispatch = await DispatchBase.ConnectAsync();

        new PowerReceiver().OnReceive(Application.Context, new Intent(Intent.ActionShutdown));

        var notification = new EventNotification();
        notification.Parse((await dispatch.ReceiveAsync(MessageType.EVENT_NOTIFICATION)).Payload);
        Assert.Equal((EventNotification.EventType.Application, EventNotification.ActionType.Closed, "AutoLogoff_PowerDown"),
            (notification.NotificationEvent, notification.NotificationAction, notification.Description));
    }
}
