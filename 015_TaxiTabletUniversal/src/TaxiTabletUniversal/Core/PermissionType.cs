namespace TaxiTabletUniversal.Core
{
    /// <summary>
    /// The permissions the app can ask for; a dispatch system can exclude some of them.
    /// </summary>
    public enum PermissionType
    {
        Storage,
        Phone,
        Microphone,
        ForegroundLocation,
        BackgroundLocation,
        InstallPackages,
        Overlay,
        USBTethering,
        BatteryOptimization,
        Bluetooth,
        PostNotifications,
        PackageUsageStats
    }
}
