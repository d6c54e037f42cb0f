using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Maui.ApplicationModel;
using TaxiTabletUniversal.Core.Permissions;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core
{
    /// <summary>
    /// The permissions that apply to this installation, with their last known status. Which ones
    /// apply is set by SetApplicablePermissions: a permission the platform does not have, one the
    /// dispatch system excludes, and the install permission in store builds are left out.
    /// </summary>
    public sealed class PermissionState
    {
        public static PermissionState Instance { get; } = new PermissionState();

        private readonly Dictionary<PermissionType, Permission> _All;
        private List<Permission> _Applicable = new List<Permission>();

        private PermissionState()
        {
            _All = new Dictionary<PermissionType, Permission>
            {
                { PermissionType.Storage, Storage },
                { PermissionType.Phone, Phone },
                { PermissionType.Microphone, Microphone },
                { PermissionType.ForegroundLocation, ForegroundLocation },
                { PermissionType.BackgroundLocation, BackgroundLocation },
                { PermissionType.InstallPackages, InstallPackages },
                { PermissionType.Overlay, Overlay },
                { PermissionType.USBTethering, BluetoothTethering },
                { PermissionType.BatteryOptimization, BatteryOptimization },
                { PermissionType.Bluetooth, Bluetooth },
                { PermissionType.PostNotifications, PostNotifications },
                { PermissionType.PackageUsageStats, PackageUsageStatistics },
            };
        }

        public event EventHandler? PermissionsListUpdated;

        public StoragePermission Storage { get; } = new StoragePermission();
        public PhonePermission Phone { get; } = new PhonePermission();
        public MicrophonePermission Microphone { get; } = new MicrophonePermission();
        public ForegroundLocationPermission ForegroundLocation { get; } = new ForegroundLocationPermission();
        public BackgroundLocationPermission BackgroundLocation { get; } = new BackgroundLocationPermission();
        public InstallPackagesPermission InstallPackages { get; } = new InstallPackagesPermission();
        public OverlayPermission Overlay { get; } = new OverlayPermission();
        public BluetoothTetheringPermission BluetoothTethering { get; } = new BluetoothTetheringPermission();
        public BatteryOptimizationPermission BatteryOptimization { get; } = new BatteryOptimizationPermission();
        public BluetoothPermission Bluetooth { get; } = new BluetoothPermission();
        public PostNotificationsPermission PostNotifications { get; } = new PostNotificationsPermission();
        public PackageUsageStatisticsPermission PackageUsageStatistics { get; } = new PackageUsageStatisticsPermission();

        public void SetApplicablePermissions()
        {
            var excluded = AppState.StorageSecure.ExcludedPermissions;
            _Applicable = _All
                .Where(p => p.Value.IsAvailable
                            && !excluded.Contains(p.Key)
                            && !(p.Key == PermissionType.InstallPackages && GlobalState.IsStoreApp))
                .Select(p => p.Value)
                .ToList();

            // Raised after every rebuild, even when nothing changed.
            PermissionsListUpdated?.Invoke(this, EventArgs.Empty);
        }

        public bool Contains(PermissionType permissionType) => _All.TryGetValue(permissionType, out var permission) && _Applicable.Contains(permission);

        public bool IsAllGranted => _Applicable.All(p => p.IsGranted);

        /// <summary>
        /// Applicable permissions not granted that can still be asked for: the platform has not
        /// refused them for good (once it shows a rationale, only the app settings can grant them).
        /// </summary>
        public IEnumerable<Permission> PendingPermissions =>
            _Applicable.Where(p => !p.IsGranted && !p.ShouldShowRationale());

        /// <summary>
        /// The driver must grant a permission before the app can go on.
        /// </summary>
        public bool IsUserActionRequiredToProceed => _Applicable.Any(p => p.IsUserActionRequired);

        public async Task ReadCurrentStatusAsync()
        {
            foreach (var permission in _Applicable)
            {
                await permission.CheckStatusAsync();
            }
        }

        /// <summary>
        /// Asks for the first pending permission, then reads its status back (a settings screen
        /// answers Unknown when it opens).
        /// </summary>
        public async Task CheckPendingPermissionAsync()
        {
            var next = PendingPermissions.FirstOrDefault();
            if (next != null)
            {
                await next.RequestAsync();
                await next.CheckStatusAsync();
                PermissionsListUpdated?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
