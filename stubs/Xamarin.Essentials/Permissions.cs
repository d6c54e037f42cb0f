// Stand-in for Xamarin.Essentials (not served here): only the members this project calls.
// A platform permission is the Android permissions it stands for, checked and asked for on the Android host
// (through the activity in front, as Microsoft.Maui.Essentials does).
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static partial class Permissions
    {
        public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new()
            => new TPermission().CheckStatusAsync();

        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new()
            => new TPermission().RequestAsync();

        public static bool ShouldShowRationale<TPermission>() where TPermission : BasePermission, new()
            => new TPermission().ShouldShowRationale();

        public abstract class BasePermission
        {
            public abstract Task<PermissionStatus> CheckStatusAsync();

            public abstract Task<PermissionStatus> RequestAsync();

            public abstract void EnsureDeclared();

            public abstract bool ShouldShowRationale();
        }

        public class BasePlatformPermission : BasePermission
        {
            protected virtual string[] RequiredPermissions => new string[0];

            public override Task<PermissionStatus> CheckStatusAsync() =>
                Task.FromResult(RequiredPermissions.All(p => Android.App.Application.Context.CheckSelfPermission(p) == Android.Content.PM.Permission.Granted)
                    ? PermissionStatus.Granted : PermissionStatus.Denied);

            /// <summary>Asks through the activity in front and reads the answer back.</summary>
            public override Task<PermissionStatus> RequestAsync()
            {
                Microsoft.Maui.ApplicationModel.Platform.CurrentActivity?.RequestPermissions(RequiredPermissions, 0);
                return CheckStatusAsync();
            }

            public override void EnsureDeclared()
            {
            }

            public override bool ShouldShowRationale() => false;
        }

        public class LocationWhenInUse : BasePlatformPermission
        {
            protected override string[] RequiredPermissions => new[] { Android.Manifest.Permission.AccessCoarseLocation, Android.Manifest.Permission.AccessFineLocation };
        }

        public class Microphone : BasePlatformPermission
        {
            protected override string[] RequiredPermissions => new[] { Android.Manifest.Permission.RecordAudio };
        }

        public class Phone : BasePlatformPermission
        {
            protected override string[] RequiredPermissions => new[] { Android.Manifest.Permission.ReadPhoneState };
        }

        public class StorageRead : BasePlatformPermission
        {
            protected override string[] RequiredPermissions => new[] { Android.Manifest.Permission.ReadExternalStorage };
        }

        public class StorageWrite : BasePlatformPermission
        {
            protected override string[] RequiredPermissions => new[] { Android.Manifest.Permission.WriteExternalStorage };
        }
    }
}
