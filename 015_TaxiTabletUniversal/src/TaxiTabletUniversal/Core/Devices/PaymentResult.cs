/*
 * Device payment outcomes, separate from the DALRIVIO PaymentResult enum of the same name.
 */
namespace TaxiTabletUniversal.Core.Devices
{
    public enum PaymentResult
    {
        BalanceInquiry = 0x00,
        Approved = 0x1,
        Duplicate = 0x2,
        Declined = 0x3,
        CashedOut = 0x04
    }
}
