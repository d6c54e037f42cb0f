namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Enums
{
    /// <summary>
    /// Numbered message types. Both ends must share these values, so append new ones and never
    /// renumber.
    /// </summary>
    public enum MessageType
    {
        Undefined = 0,
        /// <summary>
        /// Requests and responses pair as consecutive numbers, for example PaymentRequest 15 and
        /// PaymentResponse 16.
        /// </summary>
        Handshake = 1,
        Heartbeat=2,//done
        LogOn=3,//done
        LogOff=4,
        GpsUpdate=5,//done
        ExternalMeterUpdate=6, //done
        ExternalPaymentUpdate=7,//done
        PinpadShiftStartRequest=8,//done
        PinpadShiftStartResponse=9, //done
        PinpadShiftEndRequest=10, //done
        PinpadShiftEndResponse=11, //done
        PinpadClearDisplay=12, //done
        PinpadPrint=13,//done
        PinpadReconcilePayment=14, //done
        PinpadPaymentRequest=15, //done
        PinpadPaymentResponse=16, //done
        PinpadAbortRequest=17, //done
        PinpadAbortResponse=18, //done
        PinpadTxnStatusRequest=19, //done
        PinpadTxnStatusResponse=20 ,//done
        EnableSoftMeterControls = 21,
        SoftMeterStarted = 22,
        PrintText = 23, // Print plain text using printer's default font
        ExternalStatusUpdate = 24 // wire value unknown: appended after the last one
    }
}
