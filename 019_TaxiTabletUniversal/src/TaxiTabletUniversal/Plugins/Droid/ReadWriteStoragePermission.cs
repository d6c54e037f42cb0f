/*
 * Reports and requests Android storage access for MAUI's permission API, using the three
 * media-read permissions on API level 33 and above and the external storage read/write pair below
 * it. CheckStatusAsync and RequestAsync check the same version-dependent set, and the result is
 * granted only when every permission in that set is granted. RequestAsync shows the system dialog
 * through the current activity but does not wait for the user's answer, so a caller learns the
 * outcome by checking the status again later.
 */
using Android;
using Android.Content.PM;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Content;
using Android.Widget;
using Java.Lang;
using Android.Media;
using System;
using System.Dynamic;
using System.Threading.Tasks;
using Android.Content;
using Microsoft.Maui.ApplicationModel;

namespace TaxiTabletUniversal.Plugins.Droid
{
    public class ReadWriteStoragePermission : Permissions.BasePermission, IReadWriteStoragePermission
    {
        /// <summary>
        /// Chosen once per instance when the field is initialized; this is the array passed to the
        /// system request, and it matches the sets checked in the two status methods.
        /// </summary>
        readonly string[] StoragePermissions =
            (OperatingSystem.IsAndroidVersionAtLeast(33))
            ? new string[]
            {
                Manifest.Permission.ReadMediaImages,
                Manifest.Permission.ReadMediaAudio,
                Manifest.Permission.ReadMediaVideo
            }
            : new string[]
            {
                Manifest.Permission.ReadExternalStorage,
                Manifest.Permission.WriteExternalStorage
            };

        const int STORAGE_REQUEST_CODE = 7305;

        public override async Task<PermissionStatus> CheckStatusAsync()
        {
            // Uses the application context, so it works without a foreground activity; a single
            // denial makes the whole result Denied.
            var result = (OperatingSystem.IsAndroidVersionAtLeast(33))
                ? Platform.AppContext.CheckSelfPermission(Manifest.Permission.ReadMediaImages) == Permission.Granted &&
                    Platform.AppContext.CheckSelfPermission(Manifest.Permission.ReadMediaAudio) == Permission.Granted &&
                    Platform.AppContext.CheckSelfPermission(Manifest.Permission.ReadMediaVideo) == Permission.Granted
                : Platform.AppContext.CheckSelfPermission(Manifest.Permission.ReadExternalStorage) == Permission.Granted &&
                    Platform.AppContext.CheckSelfPermission(Manifest.Permission.WriteExternalStorage) == Permission.Granted;

            var status = result
                ? PermissionStatus.Granted
                : PermissionStatus.Denied;

            return await Task.FromResult(status);
        }

        public override Task<PermissionStatus> RequestAsync()
        {
            var currentActivity = Platform.CurrentActivity;
            // With no current activity, nothing is requested and Unknown is returned.
            if (currentActivity is not null)
            {
                var result = (OperatingSystem.IsAndroidVersionAtLeast(33))
                    ? currentActivity.CheckSelfPermission(Manifest.Permission.ReadMediaImages) == Permission.Granted &&
                        currentActivity.CheckSelfPermission(Manifest.Permission.ReadMediaAudio) == Permission.Granted &&
                        currentActivity.CheckSelfPermission(Manifest.Permission.ReadMediaVideo) == Permission.Granted
                    : currentActivity.CheckSelfPermission(Manifest.Permission.ReadExternalStorage) == Permission.Granted &&
                        currentActivity.CheckSelfPermission(Manifest.Permission.WriteExternalStorage) == Permission.Granted;

                if (result)
                {
                    return Task.FromResult(PermissionStatus.Granted);
                }

                // Starts the request asynchronously; the answer arrives on the activity's
                // permission callback, tagged with STORAGE_REQUEST_CODE, not through this method's
                // task.
                currentActivity.RequestPermissions(StoragePermissions, STORAGE_REQUEST_CODE);
            }

            return Task.FromResult(PermissionStatus.Unknown);
        }

        public override void EnsureDeclared()
        {
            // No additional checks required
        }

        public override bool ShouldShowRationale()
        {
            // On API 33 and above no rationale is offered; below it, this is true only when both
            // MAUI storage permissions want one.
            if (OperatingSystem.IsAndroidVersionAtLeast(33))
            {
                return false;
            }

            return Permissions.ShouldShowRationale<Microsoft.Maui.ApplicationModel.Permissions.StorageRead>() &&
                   Permissions.ShouldShowRationale<Microsoft.Maui.ApplicationModel.Permissions.StorageWrite>();
        }
    }
}
