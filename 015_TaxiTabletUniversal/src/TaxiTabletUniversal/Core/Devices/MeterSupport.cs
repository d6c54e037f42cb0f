namespace TaxiTabletUniversal.Core.Devices
{
    /// <summary>
    /// Values are explicit, so they stay stable if members are reordered.
    /// </summary>
    public enum MeterSupport
    {
        /// <summary>
        /// If any of these are disabled, seems like the meter core and UI will fallback and ignore
        /// </summary>
        Default = 0,
        EndOfShiftDetails = 1,
    }
}
