/*
 * Checks and requests Android's permission to draw over other apps through the MAUI permission
 * model. Status is read straight from the system setting. A request only opens the system settings
 * screen and reports Unknown, so the caller has to check the status again afterwards.
 */
using System.Threading.Tasks;

using Android.Provider;
using Android.Content;
using Android.Net;
using Android.OS;

using TaxiTabletUniversal.Core;

using Microsoft.Maui.ApplicationModel;

namespace TaxiTabletUniversal.Plugins.Droid
{
    public class OverlayPermission: Permissions.BasePermission, IOverlayPermission
    {
        public override Task<PermissionStatus> CheckStatusAsync()
        {
            // Below API 23 (M) the permission counts as Granted. From M on it is Denied unless the
            // system says this app may draw overlays.
            return Task.FromResult(Build.VERSION.SdkInt >= BuildVersionCodes.M && !Settings.CanDrawOverlays(Platform.CurrentActivity) ? PermissionStatus.Denied : PermissionStatus.Granted);
        }

        public override Task<PermissionStatus> RequestAsync()
        {
            if (Build.VERSION.SdkInt < BuildVersionCodes.M)
            {
                return Task.FromResult(PermissionStatus.Granted);
            }
            else if (Build.VERSION.SdkInt == BuildVersionCodes.M)
            {
                var intent = new Intent(Android.Provider.Settings.ActionManageOverlayPermission);
                intent.SetFlags(ActivityFlags.NewTask);
                Platform.CurrentActivity.StartActivityForResult(intent, 7300);
            }
            else
            {
                // Above M, the intent carries a package: URI naming this app, so the settings
                // screen opens for this app.
                var intent = new Intent(Settings.ActionManageOverlayPermission, Android.Net.Uri.Parse("package:" + Platform.CurrentActivity.PackageName));
                intent.SetFlags(ActivityFlags.NewTask);
                Platform.CurrentActivity.StartActivityForResult(intent, 7300);
            }
            return Task.FromResult(PermissionStatus.Unknown);
        }

        /// <summary>
        /// Left empty, so no manifest declaration check is made.
        /// </summary>
        public override void EnsureDeclared()
        {

        }

        public override bool ShouldShowRationale()
        {
            return false;
        }
    }
}
