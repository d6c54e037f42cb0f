namespace TaxiTabletUniversal.Core.Devices
{
    /// <summary>
    /// NotSet is 0xc1, outside the protocol range, so it cannot clash with a real meter state.
    /// </summary>
    public enum SemelMeterState : byte
    {
        //Special state used internally don't use.
        NotSet=0xc1,

        //V5 meter documentation.
        Off=0x00,
        ForHire=0x01,
        Hired=0x02,
        Stopped=0x03,
        Total=0x04,
        Cash=0x05,
        FixedPrice=0x06,
        /// <summary>
        /// This is also aliased to VM Summary as this has to be called to start processing. 
        /// </summary>
        Hold=0x07,
        Break=0x08,
        StartShift=0x09,
        /// <summary>
        /// Codes from EndShift on are hexadecimal. EndShift follows StartShift (0x09) but is 0x10,
        /// which is 16, not 10.
        /// </summary>
        EndShift=0x10,
        PrivateDriverState=0x11,
        ServiceState=0x12,
        ForHireRoofLightOff=0x13,
        Runin=0x14,
        Arrived=0x15,
        /// <summary>
        /// 0x16 is 22 in decimal.
        /// </summary>
        OtherState=0x16, //Used to be T1 Meter only, removed in V5
    }
}
