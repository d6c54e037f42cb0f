/*
 * Voice referral outcomes, with Cancelled = 0 as the default value.
 */
namespace TaxiTabletUniversal.Core.Devices
{
    public enum VoiceReferralResult
    {
        Cancelled = 0,
        Declined,
        Accepted,
    }
}
