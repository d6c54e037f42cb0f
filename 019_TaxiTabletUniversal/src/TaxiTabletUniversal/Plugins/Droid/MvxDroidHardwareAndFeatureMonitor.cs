/*
 * Reports device hardware and connectivity state on demand: airplane mode, battery, Bluetooth,
 * GPS, active and mobile network type, signal level and SIM state. It also re-raises change events
 * from a HardwareFeatureStateReceiver under its own name. The constructor caches the telephony and
 * connectivity managers and subscribes to the receiver, and Dispose(true) releases all three. Each
 * property getter calls its check method afresh, and every check swallows exceptions. In place of
 * an error each check returns a fallback: false, null, -1 or "Unknown".
 */
using Android.Telephony;
using MvvmCross.Platforms.Android;
using TaxiTabletUniversal.Plugins.Droid.Receivers;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Plugins.Droid;

public class MvxDroidHardwareAndFeatureMonitor : Java.Lang.Object, IHardwareAndFeatureMonitor
{
    readonly TelephonyManager _telephonyManager;
    readonly Android.Net.ConnectivityManager _connectivityManager;

    public event EventHandler<bool> AirplaneModeChanged;
    public event EventHandler<(string, int)> BatteryChanged;
    public event EventHandler<bool> BluetoothChanged;
    public event EventHandler<bool> GpsChanged;
    public event EventHandler<string> SimStateChanged;

    /// <summary>
    /// The managers may come back null, so the checks that use them test for null before reading.
    /// </summary>
    public MvxDroidHardwareAndFeatureMonitor()
    {
        var context = Android.App.Application.Context;
        _telephonyManager = (TelephonyManager)context.GetSystemService(Android.Content.Context.TelephonyService);
        _connectivityManager = (Android.Net.ConnectivityManager)context.GetSystemService(Android.Content.Context.ConnectivityService);
        RegisterReceivers();
    }

    #region Monitor Relevant Values
    /// <summary>
    /// No value is cached; every get queries the system again.
    /// </summary>
    public bool AirplaneMode
    {
        get
        {
            return CheckIsAirplaneMode();
        }
    }

    public string BatteryStatus
    {
        get
        {
            return GetBatteryStatus();
        }
    }

    public int BatteryLevel
    {
        get
        {
            return GetBatteryLevel();
        }
    }

    public bool IsBluetoothEnabled
    {
        get
        {
            return CheckIsBluetoothEnabled();
        }
    }

    public bool IsOnboardGpsEnabled
    {
        get
        {
            return CheckIsOnboardGpsEnabled();
        }
    }

    public string ActiveNetwork
    {
        get
        {
            return GetGetActiveNetwork();
        }
    }

    public string MobileNetwork
    {
        get
        {
            return GetMobileNetwork();
        }
    }

    public int MobileNetworkSignalLevel
    {
        get
        {
            return GetMobileNetworkSignalLevel();
        }
    }

    public string SimCard
    {
        get
        {
            return CheckSimCard();
        }
    }
    #endregion

    #region Dispose
    /// <summary>
    /// Only the disposing path releases anything: both cached managers and then the receiver, which
    /// UnregisterReceivers also nulls out.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Explicitly dispose of managed objects
            _telephonyManager?.Dispose();
            _connectivityManager?.Dispose();
            UnregisterReceivers();
        }
    }
    #endregion

    #region Receivers Handler

    private void RegisterReceivers()
    {
        _hardwareFeatureStateReceiver = new HardwareFeatureStateReceiver();
        // Each handler re-raises the receiver's event with this monitor as sender and the
        // receiver's payload unchanged.
        _hardwareFeatureStateReceiver.AirplaneModeChanged += (s, e) => { AirplaneModeChanged?.Invoke(this, e); };
        _hardwareFeatureStateReceiver.BatteryChanged += (s, e) => { BatteryChanged?.Invoke(this, e); };
        _hardwareFeatureStateReceiver.BluetoothChanged += (s, e) => { BluetoothChanged?.Invoke(this, e); };
        _hardwareFeatureStateReceiver.GpsChanged += (s, e) => { GpsChanged?.Invoke(this, e); };
        _hardwareFeatureStateReceiver.SimStateChanged += (s, e) => { SimStateChanged?.Invoke(this, e); };
    }

    HardwareFeatureStateReceiver _hardwareFeatureStateReceiver;
    private void UnregisterReceivers()
    {
        if (_hardwareFeatureStateReceiver != null)
        {
            _hardwareFeatureStateReceiver?.Dispose();
            _hardwareFeatureStateReceiver = null;
        }
    }
    #endregion

    #region Check Hardware Feature Methods

    /// <summary>
    /// Returns the SimState enum name, or Unknown when the manager is missing or the call throws.
    /// </summary>
    public string CheckSimCard()
    {
        try
        {
            if (_telephonyManager == null)
            {
                return SimState.Unknown.ToString();
            }
            return _telephonyManager.SimState.ToString();
        }
        catch { }

        return SimState.Unknown.ToString();
    }

    public bool CheckIsAirplaneMode()
    {
        bool isEnabled = false;
        try
        {
            // Reads the global setting with a default of 0, so a missing setting reads as off and
            // any nonzero value reads as on.
            isEnabled = Android.Provider.Settings.Global.GetInt(Android.App.Application.Context.ContentResolver, Android.Provider.Settings.Global.AirplaneModeOn, 0) != 0;
        }
        catch { }

        return isEnabled;
    }

    bool CheckIsBluetoothEnabled()
    {
        try
        {
            // DefaultAdapter is null on devices without Bluetooth, which reports false just as a
            // disabled adapter does.
            var adapter = Android.Bluetooth.BluetoothAdapter.DefaultAdapter;
            return adapter != null && adapter.IsEnabled;
        }
        catch { }
        return false;
    }

    bool CheckIsOnboardGpsEnabled()
    {
        try
        {
            // Checks only the GPS provider, not network-based location; any failure reads as
            // disabled.
            var locationManager = (Android.Locations.LocationManager)Android.App.Application.Context.GetSystemService(Android.Content.Context.LocationService);
            return locationManager.IsProviderEnabled(Android.Locations.LocationManager.GpsProvider);
        }
        catch { }
        return false;
    }

    public string GetBatteryStatus()
    {
        try
        {
            var ifilter = new Android.Content.IntentFilter(Android.Content.Intent.ActionBatteryChanged);
            // Registering a null receiver for the sticky battery broadcast just returns the last
            // battery intent and leaves no receiver registered.
            var batteryStatus = Android.App.Application.Context.RegisterReceiver(null, ifilter);

            if (batteryStatus != null)
            {
                // A missing status extra falls back to Unknown, and the enum name is returned as
                // text.
                Android.OS.BatteryStatus status = (Android.OS.BatteryStatus)batteryStatus.GetIntExtra(Android.OS.BatteryManager.ExtraStatus, (int)Android.OS.BatteryStatus.Unknown);
                return status.ToString();
            }
        }
        catch { }

        return "Unknown";
    }

    public int GetBatteryLevel()
    {
        try
        {
            var ifilter = new Android.Content.IntentFilter(Android.Content.Intent.ActionBatteryChanged);
            var batteryStatus = Android.App.Application.Context.RegisterReceiver(null, ifilter);

            if (batteryStatus != null)
            {
                // Percent by integer division: level 37 of scale 40 gives 3700 / 40 = 92. A zero
                // scale throws, which is caught, so the method returns -1.
                int level = batteryStatus.GetIntExtra(Android.OS.BatteryManager.ExtraLevel, -1);
                int scale = batteryStatus.GetIntExtra(Android.OS.BatteryManager.ExtraScale, -1);
                return level * 100 / scale;
            }
        }
        catch { }

        return -1;
    }

    private string GetGetActiveNetwork()
    {
        try
        {
            // Returns null when there is no active network or its capabilities cannot be read.
            var connectivityManager = Android.App.Application.Context.GetSystemService(Android.Content.Context.ConnectivityService) as Android.Net.ConnectivityManager;
            var activeNetwork = connectivityManager?.ActiveNetwork;

            if (activeNetwork == null)
            {
                return null;
            }

            var networkCapabilities = connectivityManager?.GetNetworkCapabilities(activeNetwork);
            if (networkCapabilities == null)
            {
                return null;
            }

            // Transports are tested in a fixed order, so a network carrying both Wi-Fi and VPN
            // reports "Wi-Fi". Cellular reports the data network type name on API 24+, USB is
            // checked only on API 31+, and anything unmatched returns null.
            if (networkCapabilities.HasTransport(Android.Net.TransportType.Wifi))
                return "Wi-Fi";
            else if (networkCapabilities.HasTransport(Android.Net.TransportType.Cellular))
                return OperatingSystem.IsAndroidVersionAtLeast(24) && _telephonyManager != null ? _telephonyManager.DataNetworkType.ToString() : null;
            else if (networkCapabilities.HasTransport(Android.Net.TransportType.Ethernet))
                return "Ethernet";
            else if (networkCapabilities.HasTransport(Android.Net.TransportType.Vpn))
                return "Vpn";
            else if (networkCapabilities.HasTransport(Android.Net.TransportType.Bluetooth))
                return "Bluetooth";
            else if (OperatingSystem.IsAndroidVersionAtLeast(31) && networkCapabilities.HasTransport(Android.Net.TransportType.Usb))
                return "Usb";
        }
        catch { }

        return null;
    }

    private string GetMobileNetwork()
    {
        try
        {
            var connectivityManager = Android.App.Application.Context.GetSystemService(Android.Content.Context.ConnectivityService) as Android.Net.ConnectivityManager;
            // Returns the data network type name on API 24+; it returns null below that, with no
            // telephony manager, or when the type is Unknown.
            return OperatingSystem.IsAndroidVersionAtLeast(24) && _telephonyManager != null && _telephonyManager.DataNetworkType != Android.Telephony.NetworkType.Unknown ? _telephonyManager.DataNetworkType.ToString() : null;
        }
        catch { }

        return null;
    }

    private int GetMobileNetworkSignalLevel()
    {
        try
        {
            // SignalStrength is read only on API 28+ with a telephony manager; its Level is a
            // coarse bar value, and -1 means no reading.
            var signalStrength = OperatingSystem.IsAndroidVersionAtLeast(28) && _telephonyManager != null ? _telephonyManager.SignalStrength : null;
            return signalStrength?.Level ?? -1;
        }
        catch { }
        return -1;
    }
    #endregion
}
