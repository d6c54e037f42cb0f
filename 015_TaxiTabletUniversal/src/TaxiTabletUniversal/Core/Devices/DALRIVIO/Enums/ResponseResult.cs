namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Enums
{
    // Reject's number at the other end is not in the repository: it is appended here.
    /// <summary>
    /// ResponseResult
    ///Provides an indication as to the status of the response: Success, Failed, Error
    /// </summary>
    public enum ResponseResult
    {
        /// <summary>
        /// Error is 9, not 2. Compare against the named values, not ranges.
        /// </summary>
        Success =0,
        Failed=1,
        Error=9,
        Reject=10
    }
}
