/*
 * Lists message kinds sent under Category.SamsungKnox, which Category.Platform aliases.
 */
namespace TaxiTabletUniversal.Message.Enums
{
    public enum SamsungKnox
    {
        DeviceInfo
    }
}
