using Android.App;
using Android.Content;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Droid;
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

    [Fact]
    public void Swiping_the_app_away_shows_the_app_close_screen()
    {
        // The floating meter service the main activity started stops itself when the task is removed.
        Assert.True(GeolocationService.TryGetInstance(out var service));
        int before;
        lock (Context.StartedActivities) before = Context.StartedActivities.Count;
        try
        {
            service.OnTaskRemoved(null);

            lock (Context.StartedActivities)
                Assert.Contains(Context.StartedActivities.Skip(before), i => i.ComponentType == typeof(AppCloseActivity));
        }
        finally
        {
            Application.Context.StartForegroundService(new Intent(Application.Context, typeof(FloatingMeterService)));
        }
    }
}
