using System.Threading.Tasks;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Plugins;

/// <summary>
/// Manages a non WiFi/LAN connection to a network device (e.g: Channel Mobility) and connect via either UDP or TCP. 
/// </summary>
public interface INetworkConnectionManager
{
    /// <summary>
    /// Whether the device supports manual connecting to network devices.
    /// </summary>
    bool IsNetworkHostSupported { get; }

    /// <summary>
    /// The current network connection if connected.
    /// </summary>
    ITxRx? NetworkConnectionTxRx { get; }

    /// <summary>
    /// Network devices that previously have been connected to over a non WiFi/LAN connection (e.g. bluetooth).
    /// </summary>
    List<NetworkAddressData> BondedDevices { get; }

    /// <summary>
    /// Fires when a network device has been detected.
    /// </summary>
    event EventHandler<NetworkAddressData>? NetworkDeviceAttached;

    /// <summary>
    /// Fires when a network device has been detached.
    /// </summary>
    event EventHandler<NetworkAddressData>? NetworkDeviceDetached;

    /// <summary>
    /// Callback action to invoke when a connection has been made or disconnected from a network device.
    /// </summary>
    Func<bool, ValueTask>? ConnectActionAsync { get; set; }

    /// <summary>
    /// Callback action to invoke when a connection should be made from a network device.
    /// </summary>
    Func<bool, ValueTask>? DisconnectActionAsync { get; set; }

    /// <summary>
    /// Adds a servicetype the manager should listen for during network discovery on network platforms
    /// </summary>
    void AddServiceTypeForDiscovery(string serviceType);

    /// <summary>
    /// Try initiate a connection to the specified network device.
    /// </summary>
    /// <param name="networkDeviceAddress">The network device to connect to.</param>
    /// <param name="protocol">The network protocol to use after the connection has been made.</param>
    /// <param name="isManualAction">Whether the connection was user initiated or not.</param>
    /// <returns>The connection result and an error description if connection was not successful.</returns>
    (bool successfullyConnected, string? errorDescription) TryInitiateConnection(NetworkAddressData networkDeviceAddress, TransportLayerProtocolType protocol, bool isManualAction);

    /// <summary>
    /// Disconnect from the current network device
    /// </summary>
    /// <param name="isManualAction">the connection was user initiated or not.</param>
    void Disconnect(bool isManualAction);
}
