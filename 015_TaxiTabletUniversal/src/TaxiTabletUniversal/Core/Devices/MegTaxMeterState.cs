/*
 * MegTax meter states, implicitly numbered from Off = 0 to NotSet = 7.
 */
namespace TaxiTabletUniversal.Core.Devices
{
    public enum MegTaxMeterState
    {
        Off,
        ForHire,
        RunIn,
        Arrived,
        Hired,
        Break,
        OtherState,
        NotSet,
    }
}
