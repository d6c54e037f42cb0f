/*
 * Contract for one Bluetooth link: connect by address and protocol, get the device name back,
 * disconnect, and report connects, disconnects and signal changes through the settable callbacks.
 */
using System;
using System.Threading.Tasks;

namespace TaxiTabletUniversal.Plugins
{
    using Shared;

    public interface IBluetoothDevice
    {
        ITxRx BluetoothTxRx { get; }

        Func<bool, ValueTask>? ConnectAction { get; set; }
        Func<bool, ValueTask>? DisconnectAction { get; set; }
        Action<string, int>? UpdateRssiAction { get; set; }

        Task<(bool success, string deviceName)> TryInitializeConnectionAsync(string bluetoothDeviceAddress, TransportLayerProtocolType protocol, bool bleAutoConnect, bool isManualAction);
        Task DisconnectAsync(bool isManualAction);
    }
}
