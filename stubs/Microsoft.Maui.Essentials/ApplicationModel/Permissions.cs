// Stand-in for Microsoft.Maui.Essentials (not served here): only the members this project calls.
// There is no Android permission system here: the platform permissions answer Granted.
namespace Microsoft.Maui.ApplicationModel;

public static partial class Permissions
{
    public abstract class BasePermission
    {
        public abstract Task<PermissionStatus> CheckStatusAsync();

        public abstract Task<PermissionStatus> RequestAsync();

        public abstract void EnsureDeclared();

        public abstract bool ShouldShowRationale();
    }

    public class BasePlatformPermission : BasePermission
    {
        public override Task<PermissionStatus> CheckStatusAsync() => Task.FromResult(PermissionStatus.Granted);

        public override Task<PermissionStatus> RequestAsync() => Task.FromResult(PermissionStatus.Granted);

        public override void EnsureDeclared()
        {
        }

        public override bool ShouldShowRationale() => false;
    }

    public class LocationWhenInUse : BasePlatformPermission
    {
    }

    public class LocationAlways : BasePlatformPermission
    {
    }

    public class StorageRead : BasePlatformPermission
    {
    }

    public class StorageWrite : BasePlatformPermission
    {
    }

    public class Microphone : BasePlatformPermission
    {
    }

    public class Phone : BasePlatformPermission
    {
    }

    public class PostNotifications : BasePlatformPermission
    {
    }
}
