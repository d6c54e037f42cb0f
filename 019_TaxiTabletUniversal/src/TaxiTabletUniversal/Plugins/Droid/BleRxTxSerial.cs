/*
 * Treats a BLE device as a serial pipe with one receive and one transmit characteristic, named by
 * UUID strings given to the constructor. These map to fixed keys: receive is 1, transmit is 2, and
 * anything else is 0. Outgoing data is cut into chunks of at most _TxMaxBytes and written to the
 * transmit key. Notifications from the receive characteristic go to RxHandler with key 0.
 */
using System;
using Android.Bluetooth;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Plugins.Droid
{
    public class BleRxTxSerial : BleRxTxBase
    {
#pragma warning disable CA1707 // Identifiers should not contain underscores
        protected const byte _RxKey = 0x01;
        protected const byte _TxKey = 0x02;
        protected readonly string _RxUuid;
        protected readonly string _TxUuid;
        /// <summary>
        /// Maximum bytes per write, 20 unless the constructor is given another value.
        /// </summary>
        protected readonly int _TxMaxBytes;
#pragma warning restore CA1707

        public override int OutboundMessageQueueCapacity => 50;

        public BleRxTxSerial(Java.Util.UUID deviceUuid, MvxDroidBluetoothManager btManager, string rxUuid, string txUuid, int txMaxBytes = 20) : base(deviceUuid, btManager, (string uuid) => SerialUuidToKey(uuid, rxUuid, txUuid))
        {
            _RxUuid = rxUuid;
            _TxUuid = txUuid;
            _TxMaxBytes = txMaxBytes;
        }

        public BleRxTxSerial(Java.Util.UUID deviceUuid, string rxUuid, string txUuid, Action<string, int> updateRssi, int txMaxBytes = 20) : base(deviceUuid, (string uuid) => SerialUuidToKey(uuid, rxUuid, txUuid), updateRssi)
        {
            _RxUuid = rxUuid;
            _TxUuid = txUuid;
            _TxMaxBytes = txMaxBytes;
        }

        /// <summary>
        /// The channel argument is ignored, and every chunk goes to key 2. With 45 bytes and a
        /// limit of 20, the chunks are 20, 20 and 5 bytes. Empty data produces no chunk.
        /// </summary>
        public override void TxBytes(byte[] data, byte channel = 0)
        {
            if (data != null)
            {
                int byteIndex = 0;
                int size = Math.Min(data.Length - byteIndex, _TxMaxBytes); //message size in bytes limited by maximum GATT allowable size for writing

                while (byteIndex < data.Length)
                {
                    byte[] message = new byte[size];
                    Array.Copy(data, byteIndex, message, 0, size);
                    _ = EnqueueOutboundMessageAsync(message, 2);
                    byteIndex += size;
                    size = Math.Min(data.Length - byteIndex, _TxMaxBytes);
                }
            }
        }

        public override void OnCharacteristicChanged(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic)
        {
            try
            {
                if (UuidToKey(characteristic.Uuid.ToString()) == _RxKey)
                {
                    byte[] message = characteristic.GetValue();
                    RxHandler?.Invoke(this, message, 0);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Hides the base class's private delegate, so subclasses resolve keys with this instance's
        /// receive and transmit UUIDs.
        /// </summary>
        protected byte UuidToKey(string uuid) => SerialUuidToKey(uuid, _RxUuid, _TxUuid);

        /// <summary>
        /// Matching ignores case, so UUID strings in upper or lower case resolve alike.
        /// </summary>
        private static byte SerialUuidToKey(string uuid, string rxUuid, string txUuid)
        {
            if (string.Equals(uuid, rxUuid, StringComparison.OrdinalIgnoreCase)) return _RxKey;
            else if (string.Equals(uuid, txUuid, StringComparison.OrdinalIgnoreCase)) return _TxKey;
            return 0x00;
        }
    }
}
