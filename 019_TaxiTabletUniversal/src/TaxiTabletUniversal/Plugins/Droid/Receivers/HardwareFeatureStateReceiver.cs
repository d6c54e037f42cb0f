/*
 * Listens for system broadcasts about airplane mode, battery, Bluetooth, location providers and
 * SIM state, and turns each one into a typed .NET event. The constructor registers this one
 * instance against the application context with a separate filter per action, so creating it
 * starts delivery at once. OnReceive then dispatches on the intent's action string. Disposing
 * unregisters the instance from the application context and stops delivery.
 */
using System;
using Android.App;
using Android.Content;
using Android.Locations;
using Android.OS;
using Java.IO;

namespace TaxiTabletUniversal.Plugins.Droid.Receivers
{
    [BroadcastReceiver(Enabled = false, Exported = true)]
    public class HardwareFeatureStateReceiver : BroadcastReceiver
    {
        private const string ActionSimStateChanged = "android.intent.action.SIM_STATE_CHANGED";
        /// <summary>
        /// Last GPS provider state reported; it is null until the first providers-changed
        /// broadcast, so that first broadcast always raises GpsChanged.
        /// </summary>
        private bool? _onboardGpsEnabled = null;
        /// <summary>
        /// Keeps Dispose from unregistering a second time when it runs more than once.
        /// </summary>
        private bool _disposed = false;

        public HardwareFeatureStateReceiver()
        {
            var currentContext = Application.Context;
            // For GPS/AirplaneMode/Battery
            currentContext?.RegisterReceiver(this, new IntentFilter(Intent.ActionAirplaneModeChanged));
            currentContext?.RegisterReceiver(this, new IntentFilter(Intent.ActionBatteryChanged));

            // For BT
            currentContext?.RegisterReceiver(this, new IntentFilter("android.bluetooth.adapter.action.STATE_CHANGED"));
            currentContext?.RegisterReceiver(this, new IntentFilter("android.bluetooth.device.action.ACL_CONNECTED"));
            currentContext?.RegisterReceiver(this, new IntentFilter("android.bluetooth.device.action.ACL_DISCONNECTED"));
            currentContext?.RegisterReceiver(this, new IntentFilter(LocationManager.ProvidersChangedAction));

            // With no context, every registration above is skipped by the null-conditional calls;
            // this return covers the last one in the same way.
            if (currentContext is null)
            {
                return;
            }
            currentContext.RegisterReceiver(this, new IntentFilter(ActionSimStateChanged));
        }

        public event EventHandler<bool> AirplaneModeChanged;

        /// <summary>
        /// Carries the status name from the BatteryStatus enum and an integer percentage.
        /// </summary>
        public event EventHandler<(string batteryStatus, int batteryPct)> BatteryChanged;

        public event EventHandler<bool> BluetoothChanged;

        public event EventHandler<bool> GpsChanged;

        public event EventHandler<string> SimStateChanged;

        protected override void Dispose(bool disposing)
        {
            // Only the managed dispose path unregisters; one UnregisterReceiver call removes all
            // the filters the constructor registered.
            if (disposing && !_disposed)
            {
                // Unregister from the Context
                Application.Context?.UnregisterReceiver(this);
                _disposed = true;
            }
            base.Dispose(disposing);
        }

        public override void OnReceive(Context context, Intent intent)
        {
            // An exception raised while parsing is logged instead of being thrown out of
            // OnReceive.
            try
            {
                var action = intent?.Action;
                if (intent is null || String.IsNullOrEmpty(action))
                {
                    return;
                }
                if (action == Intent.ActionAirplaneModeChanged)
                {
                    var stateOn = intent.GetBooleanExtra("state", false);
                    AirplaneModeChanged?.Invoke(this, stateOn);
                }
                else if (action == Intent.ActionBatteryChanged)
                {
                    var level = intent.GetIntExtra("level", -1);
                    var scale = intent.GetIntExtra("scale", -1);
                    // Integer percentage, truncated: level 7 with scale 8 gives 700 / 8 = 87.
                    var batteryPct =  level * 100 / scale;
                    var batteryStatus = (BatteryStatus)intent.GetIntExtra("status", (int)BatteryStatus.Unknown);
                    BatteryChanged?.Invoke(this, (batteryStatus.ToString(), batteryPct));
                }
                else if (action == "android.bluetooth.adapter.action.STATE_CHANGED")
                {
                    const int BluetoothOn = 12;
                    const int BluetoothOff = 10;
                    // A missing extra falls back to BluetoothOff, so only an explicit BluetoothOn
                    // value reports true; every other state value reports false.
                    var bluetoothState = intent.GetIntExtra("android.bluetooth.adapter.extra.STATE", BluetoothOff);
                    BluetoothChanged?.Invoke(this, bluetoothState == BluetoothOn);
                }
                else if (action == LocationManager.ProvidersChangedAction)
                {
                    var manager = context?.GetSystemService(Context.LocationService) as LocationManager;
                    if (manager is not null)
                    {
                        var isEnabled = manager.IsProviderEnabled(LocationManager.GpsProvider);
                        // Providers-changed fires for any provider, so the event is raised only
                        // when the GPS provider's enabled state differs from the last reported
                        // value.
                        if (!(_onboardGpsEnabled.HasValue && _onboardGpsEnabled == isEnabled))
                        {
                            _onboardGpsEnabled = isEnabled;
                            GpsChanged?.Invoke(this, isEnabled);
                        }
                    }
                }
                else if (action == ActionSimStateChanged)
                {
                    // A missing extra is passed on as an empty string rather than null.
                    var reason = intent.GetStringExtra("ss") ?? string.Empty;
                    SimStateChanged?.Invoke(this, reason);
                }
            }
            catch (Exception exception)
            {
                PluginLogger.LogException(nameof(HardwareFeatureStateReceiver), $"Exception on parsing information during OnReceiver, {exception.Message}", exception);
            }
        }
    }
}
