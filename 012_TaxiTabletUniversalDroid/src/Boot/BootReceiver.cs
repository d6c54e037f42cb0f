/*
 * Starts the app after the device boots or the package is replaced. It does so only if the preboot
 * store has auto restart on, a dispatch server address is stored, and the splash screen is not
 * already running. In that case it launches SplashScreen as a new task and enqueues
 * BootReportService work. Every other received action is only logged.
 */
using Android.App;
using Android.Content;
using Android.Util;
using System;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Plugins.Droid;

namespace TaxiTabletUniversal.Droid.Boot
{
    /// <summary>
    /// DirectBootAware lets this receiver get broadcasts before the device is unlocked. The store
    /// it reads is the one PowerReceiver fills at shutdown.
    /// </summary>
    [BroadcastReceiver(
        DirectBootAware = true, 
        Enabled = true,
        Exported = true)]
    [IntentFilter(
        new[] { 
            Intent.ActionBootCompleted, 
            "android.intent.action.QUICKBOOT_POWERON", 
            Intent.ActionScreenOn, 
            Intent.ActionLockedBootCompleted },
        Priority = 0,
        Categories = new string[] { Intent.CategoryDefault })]
    public class BootReceiver : BroadcastReceiver
    {
        static string TAG = "DriverAppBootReceiver";

        public BootReceiver()
        {
        }

        public override void OnReceive(Context context, Intent intent)
        {
            // Any exception, including one from a null Action, is logged and swallowed, so a
            // broadcast never escapes this method.
            try
            {
                IPrebootStore pbs = new MvxDroidPrebootStore();

                Log.WriteLine(LogPriority.Debug, TAG, "====== received: " + intent.Action);

                // Screen-on, quick-boot and locked-boot broadcasts also reach this method through
                // the filter. They fail this check and do nothing beyond the log line.
                if (
                    intent.Action.Equals(Intent.ActionBootCompleted) ||
                    intent.Action.Equals(Intent.ActionMyPackageReplaced)
                    )
                {
                    if (null != pbs)
                    {
                        Log.WriteLine(LogPriority.Debug, TAG, "autorestart set to: " + pbs.AutoRestart.ToString());

                        if ((pbs.AutoRestart) &&
                            (!SplashScreen.AlreadyRunning) &&
                            (!string.IsNullOrEmpty(pbs.DispatchServerUri)))
                        {
                            Log.WriteLine(LogPriority.Debug, TAG, "Starting the Splashscreen.");

                            Intent startApp = new Intent(context, typeof(SplashScreen));
                            // NewTask is needed because the activity is started from a receiver
                            // context, which has no task of its own.
                            startApp.AddFlags(ActivityFlags.NewTask);

                            context.StartActivity(startApp);

                            BootReportService.EnqueueWork(context, new Intent());
                        }
                    }
                    else
                    {
                        Log.WriteLine(LogPriority.Debug, TAG, "WTF ? pbs == null ????");
                    }
                }
            }
            catch (Exception exc)
            {
                Log.WriteLine(LogPriority.Debug, TAG, "doooh exception: " + exc.ToString());
            }
        }
    }
}
