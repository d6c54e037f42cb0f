// Stand-in for Microsoft.Maui.Essentials (not served here): only the members this project calls.
namespace Microsoft.Maui.ApplicationModel;

public static partial class Permissions
{
    public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new()
        => new TPermission().CheckStatusAsync();

    public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new()
        => new TPermission().RequestAsync();

    public static bool ShouldShowRationale<TPermission>() where TPermission : BasePermission, new()
        => new TPermission().ShouldShowRationale();
}
