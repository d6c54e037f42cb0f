/*
 * Inhibit kinds as distinct values; InhibitOff has the same value as None, which is zero.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    #region InhibitTypes
    public enum InhibitTypes : int
    {
        None = 0,
        StandardInhibit = 1,
        DisableMeter = 2,
        ForceLogoff = 4,
        InhibitOff = None
    }
    #endregion
}
