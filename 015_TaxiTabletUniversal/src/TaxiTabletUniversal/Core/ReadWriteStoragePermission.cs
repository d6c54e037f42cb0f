/*
 * Wraps the separate Essentials storage-read and storage-write permissions as one BasePermission,
 * so a permission list can show and request storage as a single entry.
 */
using MvvmCross;
using MvvmCross.ViewModels;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using static Xamarin.Essentials.Permissions;

namespace TaxiTabletUniversal.Core
{
    /// <summary>
    /// Use this permission when asking storage read AND write, to have only one item in list
    /// </summary>
    public class ReadWriteStoragePermission : BasePermission
    {
        /// <inheritdoc />
        public override async Task<PermissionStatus> CheckStatusAsync()
        {
            // Checks read, then write. The result combines the two statuses with a bitwise AND of
            // their enum values.
            var canRead = await Xamarin.Essentials.Permissions.CheckStatusAsync<Xamarin.Essentials.Permissions.StorageRead>();
            var canWrite = await Xamarin.Essentials.Permissions.CheckStatusAsync<Xamarin.Essentials.Permissions.StorageWrite>();

            return canRead & canWrite;
        }

        /// <inheritdoc />
        public override async Task<PermissionStatus> RequestAsync()
        {
            var readGranted = PermissionStatus.Granted;
            var writeGranted = PermissionStatus.Granted;

            // Only a permission that is not already granted is requested. One that is already
            // granted skips the prompt and counts as granted.
            if ((await Xamarin.Essentials.Permissions.CheckStatusAsync<Xamarin.Essentials.Permissions.StorageRead>()) != PermissionStatus.Granted)
                readGranted = await Xamarin.Essentials.Permissions.RequestAsync<Xamarin.Essentials.Permissions.StorageRead>();

            if ((await Xamarin.Essentials.Permissions.CheckStatusAsync<Xamarin.Essentials.Permissions.StorageWrite>()) != PermissionStatus.Granted)
                writeGranted = await Xamarin.Essentials.Permissions.RequestAsync<Xamarin.Essentials.Permissions.StorageWrite>();

            // Reports Granted only when both end up granted, and Denied for any other combination,
            // so an Unknown or other status from a request also becomes Denied.
            return readGranted == PermissionStatus.Granted & writeGranted == PermissionStatus.Granted
                ? PermissionStatus.Granted
                : PermissionStatus.Denied;
        }

        /// <inheritdoc />
        public override void EnsureDeclared()
        {

        }

        /// <inheritdoc />
        public override bool ShouldShowRationale()
        {
            // Returns true only when both the read and the write permission say a rationale should
            // be shown.
            return Xamarin.Essentials.Permissions.ShouldShowRationale<Xamarin.Essentials.Permissions.StorageRead>() && Xamarin.Essentials.Permissions.ShouldShowRationale<Xamarin.Essentials.Permissions.StorageWrite>();
        }
    }
}
