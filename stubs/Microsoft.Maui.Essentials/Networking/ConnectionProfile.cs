// Stand-in for Microsoft.Maui.Essentials (not served here): only the members this project calls.
namespace Microsoft.Maui.Networking;

/// <summary>
/// Kind of a network connection the device holds.
/// </summary>
public enum ConnectionProfile
{
    Unknown = 0,
    Bluetooth = 1,
    Cellular = 2,
    Ethernet = 3,
    WiFi = 4,
}
