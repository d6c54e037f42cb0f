using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.Devices
{
    /// <summary>
    /// Which family of device the app runs on.
    /// </summary>
    public sealed class DeviceFamilyInfo
    {
        public static DeviceFamilyInfo Instance { get; } = new DeviceFamilyInfo();

        private DeviceFamilyInfo()
        {
        }

        public bool IsTablet => GlobalState.IsTablet;

        public bool IsIpad => GlobalState.IsiOS && GlobalState.IsTablet;
    }
}
