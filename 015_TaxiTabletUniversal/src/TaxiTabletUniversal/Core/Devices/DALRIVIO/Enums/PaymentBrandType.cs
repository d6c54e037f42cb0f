namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Enums
{
    /// <summary>
    /// PaymentBrandType
    ///Identifies the payment brand issuer type for the PaymentTerminalBrandId referenced.
    /// </summary>
    public enum PaymentBrandType: byte
    {
        /// <summary>
        /// A zero value means no brand was set.
        /// </summary>
        Undefine = 0,
        Card = 1,
        Dalvarix = 2,
        Subsidy = 3,
        Cash = 4,
        Other = 5,
    }
}
