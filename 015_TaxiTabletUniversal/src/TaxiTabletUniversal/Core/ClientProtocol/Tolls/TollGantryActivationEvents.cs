using System;

namespace TaxiTabletUniversal.Core.ClientProtocol.Tolls
{
    /// <summary>
    /// Marked Flags, but the values are sequential numbers and not bits, so 3 equals 1|2. Compare
    /// with equality, not HasFlag. The wire values of the two boundary events (return-to-boundary
    /// gantries) are not known here; they follow the others.
    /// </summary>
    [Flags]
    public enum TollGantryActivationEvents : int
    {
        TollGantryActivationEvent_Undefined = 0,
        TollGantryActivationEvent_MeterOnInArea = 1,
        TollGantryActivationEvent_MeterOffInArea = 2,
        TollGantryActivationEvent_EnterAreaWithMeterOn = 3,
        TollGantryActivationEvent_EnterAreaWithMeterOff = 4,
        TollGantryActivationEvent_LeaveAreaWithMeterOn = 5,
        TollGantryActivationEvent_LeaveAreaWithMeterOff = 6,
        Out_Boundary_MeterOff = 7,
        In_Boundary = 8
    };
}
