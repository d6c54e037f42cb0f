/*
 * Payment authorization service kinds, explicitly numbered from NotImplemented = 0 to
 * MelbeMex13cabs = 9.
 */
namespace TaxiTabletUniversal.Core.Payment
{
    public enum AuthorizationServiceType
    {
        NotImplemented = 0,
        MelbeMexOriginal = 1,
        MelbeMexSybeno = 2,
        MJM = 3,
        CardOne = 4,
        NBB = 5,
        ACE = 6,
        ACE_NBB = 7,
        MelbeMexAccount = 8,
        MelbeMex13cabs = 9,
    }
}
