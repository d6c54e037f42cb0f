/*
 * Telephony contract: checks for support and dials a phone number.
 */
namespace TaxiTabletUniversal.Plugins;

public interface ITelephony
{
    bool IsTelephonySupported { get; }

    void DialPhoneNumber(string phoneNumber);
}
