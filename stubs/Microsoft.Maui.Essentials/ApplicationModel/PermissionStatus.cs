// Stand-in for Microsoft.Maui.Essentials (not served here): only the members this project calls.
namespace Microsoft.Maui.ApplicationModel;

/// <summary>
/// Outcome of a permission check or request.
/// </summary>
public enum PermissionStatus
{
    Unknown = 0,
    Denied = 1,
    Granted = 3,
}
