using MvvmCross;
using MvvmCross.ViewModels;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using static Xamarin.Essentials.Permissions;

namespace TaxiTabletUniversal.Core
{
    /// <summary>
    /// Contains the list of Xamarin Essentials permissions and related methods to be used on an Activity 
    /// to ask for them on Android Fragments can not ask for permissions just minus calling FusedLocationProviderClient
    /// </summary>
    [MvvmCross.Preserve(AllMembers = true)]
    public class PermissionList
    {
        /// <summary>
        /// Not available in Essentials
        /// </summary>
        public const int OVERLAY = 7300;

        /// <summary>
        /// Not available in Essentials
        /// </summary>
        public const int INSTALL_PACKAGES = 7301;

        /// <summary>
        /// Required for Android 10 to let location service watch locations when app is in background
        /// </summary>
        public const int BACKGROUND_LOCATION = 7302;
        /// <summary>
        /// Wraps an Essentials permission with its last known status. Setting Status raises
        /// PropertyChanged for IsGranted only, never for Status.
        /// </summary>
        public class PermissionInfo : INotifyPropertyChanged
        {
            PermissionStatus _status;
            internal readonly BasePermission Implementation;

            public PermissionInfo(BasePermission implementation)
            {
                Implementation = implementation;
            }

            /// <summary>
            /// Check the item status
            /// </summary>
            public PermissionStatus Status
            {
                get
                {
                    return _status;
                }

                set
                {
                    _status = value;

                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsGranted)));
                }
            }

            /// <summary>
            /// Is the permission granted or no ?
            /// </summary>
            public bool IsGranted
            {
                get
                {
                    return Status == PermissionStatus.Granted;
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;
        }

        public event EventHandler PermissionsListUpdated;

        // Used in full access
        public PermissionInfo Storage { get; }
        public PermissionInfo Phone { get; }
        public PermissionInfo Microphone { get; }
        public PermissionInfo ForegroundLocation { get; }
        public PermissionInfo BackgroundLocation { get; }
        public PermissionInfo InstallPackages { get; }
        public PermissionInfo Overlay { get; }

        /// <summary>
        /// The permissions that apply on this platform and build. It is rebuilt by
        /// SetDefinedPermissions, and all the queries below look only at this list.
        /// </summary>
        private IList<PermissionInfo> Defined { get; } = new List<PermissionInfo>();

        /// <param name="backgroundLocationPermission"></param>
        /// <param name="installPackagesPermission"></param>
        /// <param name="overlayPermission"></param>
        public PermissionList(BasePermission backgroundLocationPermission, BasePermission installPackagesPermission, BasePermission overlayPermission)
        {
            Storage = new PermissionInfo(new ReadWriteStoragePermission());
            Phone = new PermissionInfo(new Xamarin.Essentials.Permissions.Phone());
            Microphone = new PermissionInfo(new Xamarin.Essentials.Permissions.Microphone());
            ForegroundLocation = new PermissionInfo(new LocationWhenInUse());

            BackgroundLocation = new PermissionInfo(backgroundLocationPermission);
            InstallPackages = new PermissionInfo(installPackagesPermission);
            Overlay = new PermissionInfo(overlayPermission);

            SetDefinedPermissions(
                 AppState.IsStoreApp,
                 AppState.PrebootStorage.ExcludedPermissions
                );

        }

        public void SetDefinedPermissions(bool isStoreApp, ConcurrentBag<string> excludedPermissions)
        {
            // Clears the list first so repeated calls do not add duplicates.
            Defined.Clear();

            if (DeviceInfo.Platform == DevicePlatform.Android)
            {
                Defined.Add(Storage);

                // The exclusion names are matched exactly and are case-sensitive, as "PHONE" and
                // "MICROPHONE".
                if (!excludedPermissions.Contains("PHONE"))
                {
                    Defined.Add(Phone);
                }
            }

            if (!excludedPermissions.Contains("MICROPHONE"))
            {
                Defined.Add(Microphone);
            }

            Defined.Add(ForegroundLocation);
            Defined.Add(BackgroundLocation);

            if (DeviceInfo.Platform == DevicePlatform.Android)
            {
                Defined.Add(Overlay);
            }

            // InstallPackages is left out of store builds.
            if (!isStoreApp)
            {
                Defined.Add(InstallPackages);
            }

            // Raised after every rebuild, even when the contents did not change.
            PermissionsListUpdated?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Gets a list of items that need attention, 
        /// iOS is in charge of requesting storage read/write permission at start
        /// </summary>
        public IEnumerable<PermissionInfo> PendingRequests
        {
            get
            {
                if (DeviceInfo.Platform == DevicePlatform.iOS)
                {
                    // On iOS only statuses that have never been determined are treated as pending.
                    return Defined.Where(p => p.Status == PermissionStatus.Unknown);
                }

                // In Android status is directly read from OS system preferences at init and on every permission check, and updated when requesting
                return Defined.Where(p => p.Status == PermissionStatus.Denied && !p.Implementation.ShouldShowRationale());
            }
        }
        /// <summary>
        /// Is everything granted?
        /// </summary>
        public bool IsAllGranted
        {
            get
            {
                return Defined.All(p => p.Status == PermissionStatus.Granted);
            }
        }

        /// <summary>
        /// Is everything granted but the passed one?
        /// </summary>
        public bool IsAllGrantedExcept(PermissionInfo ungrantedPermission)
        {
            // Gets type of permission implementation
            Type ungrantedType = ungrantedPermission.Implementation.GetType();

            // Permissions are matched by implementation type, not by instance. The result is true
            // only when the given type is the one not granted and every other permission is
            // granted.
            return Defined
                .All(
                    p =>
                    ungrantedType == p.Implementation.GetType() ?
                        // Negate for the permission not granted to return true
                        !p.IsGranted :
                        p.IsGranted
                );
        }

        /// <summary>
        /// Does it contains an item?
        /// </summary>
        public bool Contains(PermissionInfo permissionItem)
        {
            return Defined.Contains(permissionItem);
        }

        /// <summary>
        /// Read each defined entry's status from Essentials
        /// </summary>
        public async Task ReadCurrentStatusAsync()
        {
            // Checks run one after another in list order. Each status update raises IsGranted
            // straight away, before the next check.
            foreach (var p in Defined)
            {
                PermissionStatus stat = await p.Implementation.CheckStatusAsync();

                p.Status = stat;
            }
        }

        public async Task RequestPermissionAsync(PermissionInfo permissionInfo)
        {
            PermissionStatus status = await permissionInfo.Implementation.RequestAsync();
            permissionInfo.Status = status;
        }
    }
}
