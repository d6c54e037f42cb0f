using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Maui.ApplicationModel;

namespace TaxiTabletUniversal.Plugins
{
    public interface IBluetoothManager
    {
        /// <summary>
        /// Time to wait before giving up on an attempt to directly connect to a previously connected Bluetooth device.
        /// </summary>
        public const int DirectConnectTimeout_ms = 15000;
        /// <summary>
        /// Longer than DirectConnectTimeout_ms (17000 vs 15000), so a direct connect attempt can
        /// time out before the next reconnect tick starts another.
        /// </summary>
        public const int ReconnectTimerInterval_ms = 17000;

        bool IsBluetoothSupported { get; }
        bool IsBluetoothEnabled { get; }

        IDictionary<string, string> NetworkAddresses { get; }
        List<BluetoothAddressData> BondedDevices { get; }

        /// <summary>
        /// Raised when Bluetooth support or enabled state changes; read the properties again when
        /// it fires.
        /// </summary>
        event EventHandler StateChanged;

        /// <summary>
        /// Identifies the device by address string; the RSSI value follows the BluetoothAddressData
        /// convention where 0 means no reading.
        /// </summary>
        void UpdateRssi(string address, int rssi);
        Task ResetAdapterAsync();
        Task<PermissionStatus> TryRequestBluetoothTetherAsync();
        bool CanCheckBluetoothTetherStatus { get; }
    }
}
