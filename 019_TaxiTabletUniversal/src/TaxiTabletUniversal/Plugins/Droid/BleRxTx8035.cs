using System;
using Java.Util;

namespace TaxiTabletUniversal.Plugins.Droid
{
    /// <summary>
    /// GATT link to a Lorriria 8035: every characteristic of the device's service is a channel,
    /// keyed by the caller's UUID-to-key function; messages go out on the channel given to TxBytes.
    /// </summary>
    public class BleRxTx8035 : BleRxTxBase
    {
        public override int OutboundMessageQueueCapacity => 50;

        public BleRxTx8035(UUID deviceUuid, MvxDroidBluetoothManager btManager, Func<string, byte> uuidToKey) : base(deviceUuid, btManager, uuidToKey) { }

        public BleRxTx8035(UUID deviceUuid, Func<string, byte> uuidToKey, Action<string, int> updateRssi) : base(deviceUuid, uuidToKey, updateRssi) { }
    }
}
