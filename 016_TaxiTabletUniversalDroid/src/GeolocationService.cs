/*
 * Runs a foreground location service that keeps the app alive and shows a persistent notification.
 * Both constructors store the newest instance in a static field, which other code reads through
 * TryGetInstance. OnCreate and OnStartCommand both call StartForegroundService, and a lock with a
 * running flag makes sure the notification is posted only once. Each start command also calls
 * Initialize, which on phones brings the main activity to the front. When the service is destroyed
 * it removes its notification and opens AppCloseActivity in a fresh task.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using AndroidX.Core.App;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.Analytics.Enums;
using TaxiTabletUniversal.Shared;
using static Android.Content.PM.PackageManager;

namespace TaxiTabletUniversal.Droid;

[Service(ForegroundServiceType = ForegroundService.TypeLocation, Exported = true)]
[IntentFilter(["android.intent.category.HOME"])]
public class GeolocationService : Service
{
    /* Instance */
    private static GeolocationService? _Instance;
    /// <summary>
    /// Returns the most recently constructed instance, or false if none has been created in this
    /// process.
    /// </summary>
    public static bool TryGetInstance([NotNullWhen(true)] out GeolocationService? service)
    {
        service = _Instance;
        return service != null;
    }

    /* Notification Channel */
    public const string CHANNEL_ID = "floatingmeterchannelid";

    /* Foreground */
    public const int FOREGROUND_SERVICE_NOTIFICATION_ID = 10100;

    /* Binder */
    private IBinder? Binder;

    protected bool _IsServiceRunning;
    private readonly object _StartServiceLock = new object();

    public GeolocationService()
    {
        _Instance = this;
    }

    /// <summary>
    /// Constructor used by the Android runtime when it wraps an existing Java object; it also
    /// registers the instance.
    /// </summary>
    public GeolocationService(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
        _Instance = this;
    }
    protected virtual void Initialize()
    {
        if (GlobalState.IsPhone)
        {
            // This runs on every start command, so each restart of the service brings the main
            // activity forward again and reports the analytics event again.
            MainActivity.BringToForegroundAsync();
            AppState.AppAnalytics.Report(AppAnalyticsEvent.BringDriverAppToForegroundFromService);
        }
    }
    public override void OnCreate()
    {
        base.OnCreate();
        StartForegroundService();
    }
    public override void OnDestroy()
    {
        // From API 33 the flags overload is used to remove the notification; older versions use
        // the boolean overload.
        if (OperatingSystem.IsAndroidVersionAtLeast(33))
        {
            StopForeground(StopForegroundFlags.Remove);
        }
        else
        {
            StopForeground(true);
        }
        var context = Android.App.Application.Context;
        if (context != null)
        {

            Intent intent = new Intent(context, typeof(AppCloseActivity));
            intent.AddFlags(ActivityFlags.ClearTop);
            intent.AddFlags(ActivityFlags.NewTask);
            // ClearTask together with NewTask replaces whatever task was on screen with the close
            // activity alone.
            intent.AddFlags(ActivityFlags.ClearTask);
            context.StartActivity(intent);
        }

        base.OnDestroy();
    }
    /// <summary>
    /// Each bind creates a new binder that wraps this service.
    /// </summary>
    public override IBinder? OnBind(Intent? intent)
    {
        Binder = new GeolocationServiceBinder(this);
        return Binder;
    }
    public override StartCommandResult OnStartCommand(Intent? intent, [GeneratedEnum] StartCommandFlags flags, int startId)
    {
        StartForegroundService();
        Initialize();
        // Sticky asks the system to recreate the service after it kills it, which calls
        // OnStartCommand again.
        return StartCommandResult.Sticky;
    }
    private void StartForegroundService()
    {
        lock (_StartServiceLock)
        {
            // The second of the two calls, from OnCreate and then from OnStartCommand, returns
            // here.
            if (_IsServiceRunning)
                return;

            Notification? notification = null;
            // From API 26 a builder needs a channel id, so the channel is created inline and its
            // id is passed in.
            using (var builder = OperatingSystem.IsAndroidVersionAtLeast(26) ? new Notification.Builder(this, CreateNotificationChannel(CHANNEL_ID))
                                                                             : (Notification.Builder)new Notification.Builder(this))
            {
                Intent mainIntent = new Intent(this, typeof(MainActivity));
                mainIntent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ReorderToFront);

                // Tapping the notification opens MainActivity and brings an existing instance to
                // the front instead of stacking a new one.
                PendingIntent? pendingIntent = PendingIntent.GetActivity(this, 0, mainIntent, PendingIntentFlags.Immutable);

                notification = builder.SetOngoing(true).SetAutoCancel(false).SetContentIntent(pendingIntent).SetCategory(Notification.CategoryService)
                    .SetSmallIcon(2131165425)
                    .SetContentTitle("Driver App by LORRIRIA")
                    .SetTicker("Driver App is running")
                    .SetContentText("Driver App is using location").Build();
            }
            // From API 29 the location foreground type is passed explicitly to match the service
            // attribute.
            if (OperatingSystem.IsAndroidVersionAtLeast(29))
            {
                StartForeground(FOREGROUND_SERVICE_NOTIFICATION_ID, notification!, ForegroundService.TypeLocation);
            }
            else
            {
                StartForeground(FOREGROUND_SERVICE_NOTIFICATION_ID, notification!);
            }
            _IsServiceRunning = true;
        }
    }
    public override bool StopService(Intent? name)
    {
        bool result = base.StopService(name);
        // Clears the flag so a later start posts the notification again.
        _IsServiceRunning = false;
        return result;
    }
    /// <summary>
    /// Notification channel for Android 8
    /// </summary>
    private string CreateNotificationChannel(string channelId)
    {
        if (OperatingSystem.IsAndroidVersionAtLeast(26))
        {
            // Importance None keeps the channel silent and out of sight; private visibility hides
            // the content on the lock screen.
            var chan = new NotificationChannel(channelId, "Floating Meter Service", NotificationImportance.None) { LightColor = (int)Android.Graphics.Color.Blue, LockscreenVisibility = NotificationVisibility.Private };
            var manager = GetSystemService(NotificationService) as NotificationManager;
            manager?.CreateNotificationChannel(chan);
        }
        // The id is always returned, even below API 26, so callers can pass it straight to the
        // builder.
        return channelId;
    }
}
