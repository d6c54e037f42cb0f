// Stand-in for Microsoft.Maui.Essentials (not served here): only the members this project calls.
namespace Microsoft.Maui.Networking;

/// <summary>
/// How far the device can reach; only Internet means any host on the internet.
/// </summary>
public enum NetworkAccess
{
    Unknown = 0,
    None = 1,
    Local = 2,
    ConstrainedInternet = 3,
    Internet = 4,
}
