/*
 * Abstract SerialDevice subclass: the constructor passes false and 65536 to the base, and
 * SendDataToDevice writes bytes through _TxRx when it is set.
 */
using TaxiTabletUniversal.Shared;


namespace TaxiTabletUniversal.Core.Devices
{
    public abstract class BleSerialDevice<TMessage> : SerialDevice<TMessage>
    {
        protected void SendDataToDevice(byte[] data, WriteType writeType = WriteType.NoResponse)
        {
            _TxRx?.TxBytes(data, (byte)0, writeType);
        }
        protected BleSerialDevice() : base(false, 65536u)
        {
        }
    }

}
