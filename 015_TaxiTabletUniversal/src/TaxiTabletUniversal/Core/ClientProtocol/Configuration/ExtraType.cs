/*
 * Distinguishes an ordinary extra charge from a levy, stored as one byte.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    public enum ExtraType : byte
    {
        Extra = 0,
        Levy = 1
    }
}
