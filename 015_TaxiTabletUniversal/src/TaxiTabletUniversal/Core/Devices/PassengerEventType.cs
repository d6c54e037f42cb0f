/*
 * Passenger event kinds, with NotSet = 0 as the default value.
 */
namespace TaxiTabletUniversal.Core.Devices
{
    public enum PassengerEventType
    {
        NotSet = 0x0,
        PassengerOnBoard = 1,
        PassengerDropped = 2,
        PassengerNoShow = 3
    }
}
