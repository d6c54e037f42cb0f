/*
 * Signature check outcomes, with NotAccepted = 0 as the default value.
 */
namespace TaxiTabletUniversal.Core.Devices
{
    public enum SignatureVerificationResult
    {
        NotAccepted = 0,
        Cancelled,
        Accepted,
    }
}
