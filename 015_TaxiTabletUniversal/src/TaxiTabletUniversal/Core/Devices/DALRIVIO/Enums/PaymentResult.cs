namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Enums
{
    /// <summary>
    /// PaymentResult
    ///Indicates the result of the PaymentStatus if it has ended
    /// </summary>
    public enum PaymentResult
    {
        /// <summary>
        /// Success is 0, so a default-initialised value reads as success. Undefined is 9.
        /// </summary>
        Success = 0,
        Failed = 1,
        Undefined = 9,
    }
}
