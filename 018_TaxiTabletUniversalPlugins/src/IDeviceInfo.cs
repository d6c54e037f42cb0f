/*
 * Reads platform facts about the tablet: OS version and build, model, device and carrier
 * identifiers, accessibility state, and two memory readings given as free and total byte counts.
 */
namespace TaxiTabletUniversal.Plugins
{
    public interface IDeviceInfo
    {
        string OSVersion { get; }
        string OSVersionText { get; }
        string OSBuildNumber { get; }
        string DeviceModel { get; }
        string GetGoogleServiceFrameworkId();
        string GetDeviceId();
        string GetDeviceIdSource();
        string GetNetworkCarrierName();
        string GetSimIssuerName();
        string GetSimSerialNumber();
        bool IsAccessibilityServiceEnabled();
        (long freeBytes, long totalBytes) GetMemory();
        (long freeBytes, long totalBytes) GetSystemMemory();
    }
}
