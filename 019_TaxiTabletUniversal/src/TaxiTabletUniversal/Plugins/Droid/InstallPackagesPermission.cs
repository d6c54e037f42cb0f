/*
 * Reports and requests the Android permission to install packages. Status comes from the package
 * manager, and the request opens the system settings screen where the user grants it.
 */
using System;
using System.Threading.Tasks;

using Android.Content;
using Android.Net;
using Android.OS;
using Microsoft.Maui.ApplicationModel;
using static Microsoft.Maui.ApplicationModel.Permissions;

namespace TaxiTabletUniversal.Plugins.Droid
{
    /// <summary>
    /// Special access (android.permission.REQUEST_INSTALL_PACKAGES)
    /// https://developer.android.com/reference/android/provider/Settings#ACTION_MANAGE_UNKNOWN_APP_SOURCES
    /// </summary>
    public class InstallPackagesPermission : BasePlatformPermission, IInstallPackagesPermission
    {
        public override Task<PermissionStatus> CheckStatusAsync()
        {
            // Without a current activity the status is reported as granted.
            if (Platform.CurrentActivity == null)
            {
                return Task.FromResult(PermissionStatus.Granted);
            }

            // Above Android 7.1 the package manager decides, and older versions always report
            // granted.
            bool isGranted = Build.VERSION.SdkInt > BuildVersionCodes.NMr1
                ? Platform.CurrentActivity.PackageManager.CanRequestPackageInstalls()
                : true;

            return Task.FromResult(isGranted ? PermissionStatus.Granted : PermissionStatus.Denied);
        }

        /// <summary>
        /// Opens the unknown-sources settings screen for this package with request code 7301 and
        /// returns Unknown at once. The user's choice is seen only by a later CheckStatusAsync.
        /// </summary>
        public override Task<PermissionStatus> RequestAsync()
        {
            Intent intent = new Intent(Android.Provider.Settings.ActionManageUnknownAppSources, Android.Net.Uri.Parse("package:" + Platform.CurrentActivity.PackageName));
            intent.SetFlags(ActivityFlags.NewTask);
            Platform.CurrentActivity.StartActivityForResult(intent, 7301);
            return Task.FromResult(PermissionStatus.Unknown);
        }

        public override void EnsureDeclared() { }
    }
}
