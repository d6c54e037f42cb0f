namespace TaxiTabletUniversal.Plugins;

/// <summary>
/// Whether the system have airoplane mode turned off. GPS is an example of the feature system property is checked from.
/// </summary>
public interface IHardwareAndFeatureMonitor
{
    /// <summary>
    /// Whether the device is in airplane mode.
    /// </summary>
    bool AirplaneMode { get; }

    /// <summary>
    /// Battery status of the device.
    /// </summary>
    string BatteryStatus { get; }

    /// <summary>
    /// Battery level of the device.
    /// </summary>
    public int BatteryLevel { get; }

    /// <summary>
    /// Whether the Bluetooth adapter is enabled.
    /// </summary>
    bool IsBluetoothEnabled { get; }
    
    /// <summary>
    /// Whether the onboard GPS is enabled.
    /// </summary>
    bool IsOnboardGpsEnabled { get; }

    /// <summary>
    /// Which kind of network we are connected to. Wifi, Mobile etc.
    /// </summary>
    string ActiveNetwork { get; }

    /// <summary>
    /// Which kind of network the device is subscribed to. LTE (data), GSM (voice) etc.
    /// </summary>
    string MobileNetwork { get; }

    /// <summary>
    /// Gets the mobile network signal level.
    /// </summary>
    int MobileNetworkSignalLevel { get; }

    /// <summary>
    /// Gets the state of the sim card.
    /// </summary>
    string SimCard { get; }

    /// <summary>
    /// Airplane mode has been toggled.
    /// </summary>
    event EventHandler<bool> AirplaneModeChanged;

    /// <summary>
    /// Battery properties has changed.
    /// </summary>
    event EventHandler<(string status, int level)> BatteryChanged;

    /// <summary>
    /// Bluetooth has been toggled.
    /// </summary>
    event EventHandler<bool> BluetoothChanged;

    /// <summary>
    /// GPS has been toggled.
    /// </summary>
    event EventHandler<bool> GpsChanged;
	
	/// <summary>
    /// The SIM state has changed.
    /// </summary>
    event EventHandler<string> SimStateChanged;
}
