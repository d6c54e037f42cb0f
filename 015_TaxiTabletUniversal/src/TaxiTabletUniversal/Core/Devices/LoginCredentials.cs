/*
 * Pairs a driver ID with a PIN in a mutable value type.
 */
namespace TaxiTabletUniversal.Core.Devices;

public struct LoginCredentials
{
    public int DriverId { get; set; }
    public int PIN { get; set; }

    public LoginCredentials(int driverId, int pin)
    {
        DriverId = driverId;
        PIN = pin;
    }
}
