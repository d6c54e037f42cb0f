// Stand-in for Microsoft.Maui.Essentials (not served here): only the members this project calls.
// A platform permission is the Android permissions it stands for, checked and asked for on the Android host.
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
        protected virtual string[] RequiredPermissions => [];

        public override Task<PermissionStatus> CheckStatusAsync() =>
            Task.FromResult(RequiredPermissions.All(p => Platform.AppContext.CheckSelfPermission(p) == Android.Content.PM.Permission.Granted)
                ? PermissionStatus.Granted : PermissionStatus.Denied);

        /// <summary>Asks through the activity in front and reads the answer back.</summary>
        public override Task<PermissionStatus> RequestAsync()
        {
            // The status is read back right after asking, without waiting for the user's answer;
            // MAUI awaits the permission result.
            Platform.CurrentActivity?.RequestPermissions(RequiredPermissions, 0);
            return CheckStatusAsync();
        }

        /// <summary>
        /// This stub checks nothing; MAUI throws when a permission is missing from the manifest.
        /// </summary>
        public override void EnsureDeclared()
        {
        }

        /// <summary>
        /// This stub always returns false; MAUI asks Android whether a rationale should be shown.
        /// </summary>
        public override bool ShouldShowRationale() => false;
    }

    public class LocationWhenInUse : BasePlatformPermission
    {
        protected override string[] RequiredPermissions => [Android.Manifest.Permission.AccessCoarseLocation, Android.Manifest.Permission.AccessFineLocation];
    }

    public class LocationAlways : BasePlatformPermission
    {
        protected override string[] RequiredPermissions =>
            [Android.Manifest.Permission.AccessCoarseLocation, Android.Manifest.Permission.AccessFineLocation, Android.Manifest.Permission.AccessBackgroundLocation];
    }

    public class StorageRead : BasePlatformPermission
    {
        protected override string[] RequiredPermissions => [Android.Manifest.Permission.ReadExternalStorage];
    }

    public class StorageWrite : BasePlatformPermission
    {
        protected override string[] RequiredPermissions => [Android.Manifest.Permission.WriteExternalStorage];
    }

    public class Microphone : BasePlatformPermission
    {
        protected override string[] RequiredPermissions => [Android.Manifest.Permission.RecordAudio];
    }

    public class Phone : BasePlatformPermission
    {
        protected override string[] RequiredPermissions => [Android.Manifest.Permission.ReadPhoneState];
    }

    public class PostNotifications : BasePlatformPermission
    {
        protected override string[] RequiredPermissions => [Android.Manifest.Permission.PostNotifications];
    }
}
