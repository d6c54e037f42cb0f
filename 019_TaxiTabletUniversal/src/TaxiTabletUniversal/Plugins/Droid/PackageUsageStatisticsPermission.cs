/*
 * Reports and requests the special usage-access permission that lets the app read package usage
 * statistics, through MAUI's permission API. CheckStatusAsync asks AppOpsManager for the current
 * mode. RequestAsync can only send the user to the system usage-access screen, so callers must
 * check again after the user returns.
 */
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Core.Content;
using Microsoft.Maui.ApplicationModel;
using static Microsoft.Maui.ApplicationModel.Permissions;

namespace TaxiTabletUniversal.Plugins.Droid
{
    public class PackageUsageStatisticsPermission : BasePermission, IPackageUsageStatisticsPermission
    {
        private const int PACKAGE_USAGE_STATS_REQUEST_CODE = 4899;
        /// <summary>
        /// Granted only when the op mode for this app's uid and package is Allowed; any other mode,
        /// or a missing AppOpsManager, gives Denied. Android 10 (Q) and later use
        /// UnsafeCheckOpNoThrow, older versions CheckOpNoThrow.
        /// </summary>
        public override Task<PermissionStatus> CheckStatusAsync()
        {
            var hasAccess = false;
            var appOpsManager = global::Android.App.Application.Context.GetSystemService(Context.AppOpsService) as AppOpsManager;
            if (appOpsManager != null)
            {
                hasAccess = (OperatingSystem.IsAndroidVersionAtLeast((int)BuildVersionCodes.Q)
                    ? appOpsManager.UnsafeCheckOpNoThrow(AppOpsManager.OpstrGetUsageStats, global::Android.OS.Process.MyUid(), global::Android.App.Application.Context.PackageName ?? String.Empty)
                    : appOpsManager.CheckOpNoThrow(AppOpsManager.OpstrGetUsageStats, global::Android.OS.Process.MyUid(), Android.App.Application.Context.PackageName ?? String.Empty)
                    ) == AppOpsManagerMode.Allowed;
            }

            return Task.FromResult(hasAccess ? PermissionStatus.Granted : PermissionStatus.Denied);
        }

        public override Task<PermissionStatus> RequestAsync()
        {
            try
            {
                if (Platform.CurrentActivity != null)
                {
                    // From Android 13 (Tiramisu), the screen opens on this app's own entry through
                    // a package: URI and is started for a result with code 4899; older versions
                    // open the general list.
                    if (OperatingSystem.IsAndroidVersionAtLeast((int)BuildVersionCodes.Tiramisu))
                    {
                        var intent = new Intent(Android.Provider.Settings.ActionUsageAccessSettings);
                        intent.SetData(global::Android.Net.Uri.Parse($"package:{Platform.CurrentActivity.PackageName}"));
                        intent.SetFlags(ActivityFlags.NewTask);
                        Platform.CurrentActivity.StartActivityForResult(intent, PACKAGE_USAGE_STATS_REQUEST_CODE);
                    }
                    else
                    {
                        var intent = new Intent(Android.Provider.Settings.ActionUsageAccessSettings);
                        intent.SetFlags(ActivityFlags.NewTask);
                        Platform.CurrentActivity.StartActivity(intent);
                    }
                }
            }
            catch (Exception ex)
            {
                PluginLogger.LogException("PackageUsageStatisticsPermission", "RequestAsync failed.", ex);
            }

            // Returns Unknown at once without waiting for the user; the same value is returned
            // when there is no current activity or launching fails.
            return Task.FromResult(PermissionStatus.Unknown);
        }

        public override void EnsureDeclared()
        {
        }

        /// <summary>
        /// The user interface is never asked to show a rationale for this permission.
        /// </summary>
        public override bool ShouldShowRationale() => false;
    }
}
