/*
 * Value types holding a device's connected and connecting flags, plus an old and new pair
 * describing a change.
 */
namespace TaxiTabletUniversal.Core.Devices
{
    public struct DeviceConnectionState
    {
        public bool IsConnected { get; set; }
        public bool IsAttemptingToConnect { get; set; }
    }

    public struct DeviceConnectionStateChangeInfo
    {
        public DeviceConnectionState OldState { get; set; }
        public DeviceConnectionState NewState { get; set; }
    }
}
