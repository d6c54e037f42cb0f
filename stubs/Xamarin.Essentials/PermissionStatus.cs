// Stand-in for Xamarin.Essentials (not served here): only the members this project calls.
namespace Xamarin.Essentials
{
    public enum PermissionStatus
    {
        Unknown = 0,
        Denied = 1,
        Disabled = 2,
        Granted = 3,
        Restricted = 4,
    }
}
