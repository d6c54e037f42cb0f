/*
 * Variant of the serial BLE link for a device that frames every packet with a leading header byte.
 * Outgoing data is split into packets whose first byte carries the header and a continuation flag,
 * and notifications from the receive characteristic are split back into header and payload.
 */
using System;
using System.Linq;
using Android.Bluetooth;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Plugins.Droid
{
    public class BleRxTxFlic2 : BleRxTxSerial
    {
        public override int OutboundMessageQueueCapacity => 50;

        public BleRxTxFlic2(Java.Util.UUID deviceUuid, MvxDroidBluetoothManager btManager, string rxUuid, string txUuid) : base(deviceUuid, btManager, rxUuid, txUuid) { }

        public BleRxTxFlic2(Java.Util.UUID deviceUuid, string rxUuid, string txUuid, Action<string, int> updateRssi) : base(deviceUuid, rxUuid, txUuid, updateRssi) { }

        public override void TxBytes(byte[] data, byte headerByte)
        {
            if (data != null && data.Length > 0)
            {
                int byteIndex = 0;

                while (byteIndex < data.Length)
                {
                    // Each packet is one header byte plus up to _TxMaxBytes minus 1 data bytes.
                    // With 45 bytes and a limit of 20, the packets are 20, 20 and 8 bytes long and
                    // carry 19, 19 and 7 data bytes. The first two set bit 7 of the header to mark
                    // that more follow, and the last clears it. Every packet goes to key 2.
                    int size = Math.Min(data.Length - byteIndex + 1, _TxMaxBytes);
                    int dataSize = size - 1;

                    byte[] message = new byte[size];
                    Array.Copy(data, byteIndex, message, 1, dataSize);

                    byteIndex += dataSize;
                    message[0] = byteIndex < data.Length ? (byte)(headerByte | 0b_1000_0000) : (byte)(headerByte & 0b_0111_1111);
                    _ = EnqueueOutboundMessageAsync(message, 2);
                }
            }
        }

        public override void OnCharacteristicChanged(BluetoothGatt gatt, BluetoothGattCharacteristic characteristic)
        {
            try
            {
                // Only key 1, the receive characteristic, is handled. The first byte reaches
                // RxHandler in the key argument and the rest as data. Exceptions are swallowed.
                if (UuidToKey(characteristic.Uuid.ToString()) == 1)
                {
                    byte[] data = characteristic.GetValue();

                    if (data.Length > 0)
                    {
                        byte headerByte = data.First();
                        byte[] txData = data.Skip(1).ToArray();
                        RxHandler?.Invoke(this, txData, headerByte);
                    }
                }
            }
            catch (Exception) { }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
