/*
 * Background location permission in which background access is requested only after foreground
 * location is granted. A persisted preference flag records that the background request has already
 * been made.
 */
using System.Threading.Tasks;
using Android;
using Android.OS;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Storage;
using static Microsoft.Maui.ApplicationModel.Permissions;

namespace TaxiTabletUniversal.Plugins.Droid
{
    public class BackgroundLocationPermissionAndroid11 : Permissions.BasePermission, IBackgroundLocationPermission
    {
        private const string PERMISSION_PREF_NAME = "asked-for-bg-location";

        public override Task<PermissionStatus> CheckStatusAsync()
        {
            return CheckStatusAsync<LocationAlways>();
        }

        /// <summary>
        /// Works in two steps. Without foreground location it requests that and returns Unknown, so
        /// the caller must call again. With it, the first call sends the background request with
        /// code 7302 and returns the status from before the user answers. Later calls only recheck
        /// the status.
        /// </summary>
        public override async Task<PermissionStatus> RequestAsync()
        {
            Task<PermissionStatus> status1 = CheckStatusAsync<LocationWhenInUse>();
            await status1;
            if (status1.Result != PermissionStatus.Granted)
            {
                await RequestAsync<LocationWhenInUse>();
                return PermissionStatus.Unknown;
            }
            else
            {
                if (Preferences.Get(PERMISSION_PREF_NAME, false))
                {
                    return await CheckStatusAsync();
                }
                Preferences.Set(PERMISSION_PREF_NAME, true);
                Platform.CurrentActivity.RequestPermissions(new[] { Android.Manifest.Permission.AccessBackgroundLocation,
                                                                }, 7302);
            }
            return await CheckStatusAsync();
        }

        /// <summary>
        /// Returns true once the background request has been made.
        /// </summary>
        public override bool ShouldShowRationale()
        {
            return Preferences.Get(PERMISSION_PREF_NAME, false);
        }

        public override void EnsureDeclared()
        {
        }
    }
}
