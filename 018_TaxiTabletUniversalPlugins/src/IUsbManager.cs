using System.Threading.Tasks;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Plugins;

/// <summary>
/// Manages an external USB network device (e.g: Digitax pager) and connect via Serial Port Profile (SPP) protocol. 
/// </summary>
public interface IUsbManager
{
    /// <summary>
    /// Whether the device supports external USB network devices.
    /// </summary>
    bool IsUSBHostSupported { get; }

    /// <summary>
    /// The current device connection if connected.
    /// </summary>
    ITxRx? UsbTxRx { get; }

    /// <summary>
    /// Fires when a device has been detected.
    /// </summary>
    event EventHandler<UsbIdentifier>? UsbDeviceAttached;

    /// <summary>
    /// Fires when a device has been detached.
    /// </summary>
    event EventHandler<UsbIdentifier>? UsbDeviceDetached;

    /// <summary>
    /// Callback action to invoke when a connection has been made or disconnected from a BT device.
    /// </summary>
    Func<bool, ValueTask>? ConnectAction { get; set; }

    /// <summary>
    /// Callback action to invoke when a connection should be made from a BT device.
    /// </summary>
    Func<bool, ValueTask>? DisconnectAction { get; set; }

    /// <summary>
    /// Connect to the specified USB device.
    /// </summary>
    /// <param name="usbIdentifier">The device to connect to.</param>
    /// <param name="isManualAction">Whether the connection was user initiated or not.</param>
    /// <returns>The connection result and an error description if connection was not successful.</returns>
    (bool successfullyConnected, string? errorDescription) TryInitiateConnection(UsbIdentifier usbIdentifier, bool isManualAction);

    /// <summary>
    /// Disconnect from the current USB device.
    /// </summary>
    /// <param name="isManualAction">the connection should be disconnected manually.</param>
    void Disconnect(bool isManualAction);
}
