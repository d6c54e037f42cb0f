/*
 * Gives serial devices of any message type a base that passes 65536 as the second base-constructor
 * argument and a helper that writes raw bytes out.
 */
using System;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;


namespace TaxiTabletUniversal.Core.Devices;

public abstract class BasicSerialDevice<TMessage>: SerialDevice<TMessage>
{
#region Fields
#endregion Fields

    #region Properties   
    #endregion Properties

    #region Constructors
    public BasicSerialDevice(Boolean useZ064 = false) : base(useZ064, 65536)
    {

    }
    #endregion Constructors
    
    #region Methods

    protected void SendDataToDevice(Byte[] data)
    {
        // When _TxRx is null the bytes are dropped without any error.
        _TxRx?.TxBytes(data);
    }
    
    #endregion Methods
}
