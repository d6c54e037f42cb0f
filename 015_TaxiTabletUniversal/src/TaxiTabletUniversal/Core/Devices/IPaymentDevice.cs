namespace TaxiTabletUniversal.Core.Devices
{
    /// <summary>
    /// Marks a device that takes payments (card terminals and readers), whatever its role flags.
    /// </summary>
    public interface IPaymentDevice
    {
    }
}
