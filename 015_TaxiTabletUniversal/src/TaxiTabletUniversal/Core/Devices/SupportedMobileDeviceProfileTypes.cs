using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.Devices
{
    /// <summary>
    /// The device profiles this installation can log on as, worked out from the platform it runs on.
    /// </summary>
    public static class SupportedMobileDeviceProfileTypes
    {
        public static MobileDeviceProfileType Value =>
            GlobalState.IsAndroid
                ? MobileDeviceProfileType.Android_Tablet | MobileDeviceProfileType.Android_Phone
                : MobileDeviceProfileType.IOS_Tablet | MobileDeviceProfileType.IOS_Phone;

        public static bool HasFlag(MobileDeviceProfileType profileType) => (Value & profileType) == profileType;
    }
}
