/*
 * On a shutdown or quick power-off broadcast, copies the dispatch server address and the auto
 * restart flag from secure storage into the preboot store. It then requests an automatic logoff
 * for the power-down reason. Any exception is logged and swallowed.
 */
using Android.App;
using Android.Content;
using Android.Util;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Plugins.Droid;

namespace TaxiTabletUniversal.Droid.Boot
{
    [BroadcastReceiver(Enabled = true, Exported = true)]
    [IntentFilter(
        new[] { Intent.ActionShutdown, "android.intent.action.QUICKBOOT_POWEROFF" },
        Priority = 0,
        Categories = new string[] { Intent.CategoryDefault })]
    public class PowerReceiver : BroadcastReceiver
    {
        static string TAG = "DriverAppPowerReceiver";

        public PowerReceiver()
        {
        }

        public override void OnReceive(Context context, Intent intent)
        {
            try
            {
                // The boot receiver reads this store (the secure one cannot be read before the
                // device is unlocked): it is given the server and auto restart before going down.
                var pbs = new MvxDroidPrebootStore();

                Log.WriteLine(LogPriority.Debug, TAG, "====== received: " + intent.Action);

                if (
                    intent.Action.Equals(Intent.ActionShutdown) || 
                    intent.Action.Equals("android.intent.action.QUICKBOOT_POWEROFF"))
                {
                    Log.WriteLine(LogPriority.Debug, TAG, "pwoot pwoot... going down");
                    // BootReceiver restarts the app only when both values written here are set:
                    // AutoRestart true and a non-empty address.
                    pbs.DispatchServerUri = AppState.StorageSecure.DispatchServerUri;
                    pbs.AutoRestart = AppState.StorageSecure.AutoRestart;
                    // The returned task is not awaited, so OnReceive can return before the logoff
                    // finishes, and a later fault from it is not caught here.
                    AppState.Vehicle.AutoLogoffAsync(TaxiTabletUniversal.Core.State.VehicleState.LogoffReason.AutoLogoff_PowerDown);
                }
            }
            catch (System.Exception exc)
            {
                Log.WriteLine(LogPriority.Debug, TAG, "doh' exception: " + exc.ToString());
            }
        }
    }
}
