/*
 * Runs an Android service that promotes itself to a location-type foreground service with a
 * persistent notification. Both OnCreate and OnStartCommand call StartForeground, and the lock
 * plus _IsServiceRunning post the notification only once, until StopService clears the flag.
 * Tapping the notification reopens the main activity with a "tracking" extra, and OnBind returns a
 * binder that wraps this instance.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;

namespace TaxiTabletUniversal.Droid;

[Service(ForegroundServiceType = global::Android.Content.PM.ForegroundService.TypeLocation)]
[IntentFilter(new[] { "android.intent.category.HOME" })]
public class GeolocationService : Service
{
    public const string CHANNEL_ID = "floatingmeterchannelid";
    public const int FOREGROUND_SERVICE_NOTIFICATION_ID = 10100;

    private global::Android.OS.IBinder Binder = null!;
    // Guarded by _StartServiceLock. It is set after the first foreground start and cleared in
    // StopService.
    private bool _IsServiceRunning;
    private readonly object _StartServiceLock = new();

    public GeolocationService()
    {
    }

    public GeolocationService(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
        : base(javaReference, transfer)
    {
    }

    protected virtual void Initialize()
    {
    }

    public override void OnCreate()
    {
        base.OnCreate();
        // Calling it here as well as in OnStartCommand means the service also becomes foreground
        // when it is created by binding alone.
        StartForeground();
    }

    public override StartCommandResult OnStartCommand(Intent? intent, [GeneratedEnum] StartCommandFlags flags, int startId)
    {
        StartForeground();
        Initialize();

        // Sticky asks the system to recreate the service after it is killed, which runs
        // OnStartCommand again, possibly with a null intent.
        return StartCommandResult.Sticky;
    }

    public override IBinder OnBind(Intent? intent)
    {
        // Each bind creates a new binder and replaces the one held in the field.
        Binder = new GeolocationServiceBinder(this);
        return Binder;
    }

    void StartForeground()
    {
        lock (_StartServiceLock)
        {
            if (!_IsServiceRunning)
            {
                // The constructor that takes a channel id exists only from API 26, so older
                // versions use the one without a channel.
                using var notificationBuilder = Build.VERSION.SdkInt >= BuildVersionCodes.O
                    ? new Notification.Builder(this, CreateNotificationChannel(CHANNEL_ID))
                    : new Notification.Builder(this);

                var intent = new Intent(this, typeof(ActivityMain));
                intent.PutExtra("tracking", true);
                // Together with SingleTop, an existing activity instance is brought to the front
                // and given this intent instead of a new instance being stacked.
                intent.AddFlags(ActivityFlags.ClearTop);
                intent.AddFlags(ActivityFlags.SingleTop);

                var pendingIntent = PendingIntent.GetActivity(
                    this,
                    0,
                    intent,
                    PendingIntentFlags.Immutable);

                var notification = notificationBuilder
                    .SetOngoing(true)
                    .SetAutoCancel(false)
                    .SetContentIntent(pendingIntent)
                    .SetCategory(Notification.CategoryService)
                    .SetSmallIcon(Resource.Drawable.icon)
                    .SetContentTitle("Driver App by LORRIRIA")
                    .SetTicker("Driver App is running")
                    .SetContentText("Driver App is using location")
                    .Build();
                StartForeground(FOREGROUND_SERVICE_NOTIFICATION_ID, notification);

                _IsServiceRunning = true;
            }
        }
    }

    public override bool StopService(Intent name)
    {
        var stop = base.StopService(name);

        // Clearing the flag lets a later StartForeground post the notification again.
        _IsServiceRunning = false;

        return stop;
    }

    private string CreateNotificationChannel(string channelId)
    {
        var channel = new NotificationChannel(channelId, "Floating Meter Service", NotificationImportance.None)
        {
            LightColor = (int)Color.Blue,
            LockscreenVisibility = NotificationVisibility.Private
        };

        var manager = GetSystemService(NotificationService) as NotificationManager;
        manager.CreateNotificationChannel(channel);
        return channelId;
    }
}
