using System;

namespace TaxiTabletUniversal.Core.ClientProtocol
{
    #region VehicleStatusFlag
    /// <summary>
    /// A bit set describing the vehicle's current state. Several bits can be set together, for
    /// example LOGGED_ON | IGNITION_ON | METER_ON, which is 0x0380.
    /// </summary>
    // The wire bits of REQUESTING_GPS_WORK, UNAVAILABLE_FOR_GPS_WORK and INTEST_ALARM are unknown:
    // the 16-bit status field is full, so they sit above it and stay on the tablet.
    [Flags]
    public enum VehicleStatusFlag : int
    {
        RANK_PLOTTED					= 0x0001,  // v2.5 fixed rank
        AREA_PLOTTED					= 0x0002,  // v2.5 dynamic area
        AVAILABLE_FOR_GPS_WORK			= 0x0004,  

        PLOTTED_WIDE					= 0x0008,
        GONE_WIDE_OF_PLOTTED_AREA		= 0x0010,  // V2.2

        DRIVER_DESTINATION_SET			= 0x0020,  // Includes work backs
        ON_ROSTER						= 0x0040,
        METER_ON						= 0x0080,
        LOGGED_ON						= 0x0100,
        IGNITION_ON						= 0x0200,
        GPS_IS_VALID					= 0x0400,  // valid satellite fix
        AVAILABLE_FOR_MULTIHIRE			= 0x0800,  // V2.3
        GPS_ALARM						= 0x1000,	// set when gps alarm is on
        USE_GPRS_COMMS					= 0x2000,	// vehicle should use cdma or gsm; reserved
        ON_QUERY						= 0x4000,   // V2.6.0
        
        /// <summary>
        /// 0x8000 is the highest bit that fits in 16 bits, so any further flag needs a wider field
        /// on the wire.
        /// </summary>
        ON_HOLD                         = 0x8000,   // V5.0.0
        REQUESTING_GPS_WORK             = 0x10000,
        UNAVAILABLE_FOR_GPS_WORK        = 0x20000,
        INTEST_ALARM                    = 0x40000,
    };
    #endregion
}
