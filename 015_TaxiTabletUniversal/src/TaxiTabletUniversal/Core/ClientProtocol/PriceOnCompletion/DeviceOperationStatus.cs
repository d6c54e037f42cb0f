/*
 * Payment device state: either idle or waiting for the passenger.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion
{
    public enum DeviceOperationStatus : int
    {
        None = 0,
        WaitingForPassenger = 1
    }
}
