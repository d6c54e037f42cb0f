/*
 * Drives a permissions screen. Each time the view appears it re-reads the permission status, then
 * exposes visibility flags and localized labels derived from the shared permission state, and
 * takes the user through pending permissions one request at a time. Two static flags persist
 * across instances: only the first appearance navigates home automatically when everything is
 * granted, and later appearances after the user started requesting continue with the next
 * permission. Prepare subscribes to list updates and ViewDestroy unsubscribes.
 */
using System.Linq;
using System.Windows.Input;
using MvvmCross.Commands;
using MvvmCross;
using TaxiTabletUniversal.Plugins;
using System.Threading.Tasks;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.ViewModels;

[MvvmCross.PreserveAttribute(AllMembers = true)]
public class PermissionsViewModel : BasePageViewModel
{
    /// <summary>
    /// Static, so the value survives the view model being recreated; it is cleared at the end of
    /// the first ViewAppeared regardless of outcome.
    /// </summary>
    private static bool _IsFirstAppearence = true;
    /// <summary>
    /// Set when the user taps the request button and never reset in this class, so every later
    /// appearance continues the request chain.
    /// </summary>
    private static bool _StartedAskingForPermissions = false;

    public PermissionState Permissions => AppState.Permissions;

    public bool IsBatteryOptimizationDisabled => AppState.NativeSystem.TryGetPowerManager(out var manager) && manager.IsBatteryOptimizationDisabled;
    public bool ShouldDisableBatteryOptimization => GlobalState.IsEnterpriseApp && !IsBatteryOptimizationDisabled;

    /// <summary>
    /// Example: an enterprise build with all permissions granted but battery optimization still
    /// active makes the second clause true, letting the user skip that step. Store builds always
    /// show the button.
    /// </summary>
    public bool ShowBypassButton => GlobalState.IsStoreApp || 
        (AppState.Permissions.IsAllGranted && ShouldDisableBatteryOptimization) ||
        (!AppState.Permissions.IsAllGranted && !AppState.Permissions.IsUserActionRequiredToProceed);

    /// <summary>
    /// Offered only when nothing remains to request yet something is still denied, so the remaining
    /// grants have to be made in the system settings.
    /// </summary>
    public bool ShowOpenAppSettingsButton => !Permissions.PendingPermissions.Any() && !AppState.Permissions.IsAllGranted;
    public bool IsPhonePermissionVisible => Permissions.Contains(PermissionType.Phone);
    public bool IsMicrophonePermissionVisible => Permissions.Contains(PermissionType.Microphone);
    public bool IsBluetoothTetheringVisible => Permissions.Contains(PermissionType.USBTethering);
    public bool IsBatteryOptimizationVisible => Permissions.Contains(PermissionType.BatteryOptimization);
    public bool IsPostNotificationsVisible => Permissions.Contains(PermissionType.PostNotifications);
    public bool IsPackageUsageStatisticsVisible => Permissions.Contains(PermissionType.PackageUsageStats);
    public string RequestPermissionsText => !AppState.Permissions.IsAllGranted ? AppState.Language.Request_Permissions : AppState.Language.Continue;

    public string PermissionsInstructionsText
    {
        get
        {
            if (!AppState.Permissions.IsAllGranted)
                return AppState.Language.The_Driver_App_needs_the_following_permissions_to_work_correctly;

            // Reached only when everything is granted; enterprise builds with optimization still
            // active fall through to the hard-coded recommendation.
            if (!ShouldDisableBatteryOptimization)
                return AppState.Language.You_have_all_needed_permissions;

            return "It is recommended to remove battery optimizations from this app. Otherwise, this app may not work properly in the backgound.";
        }
    }
    public string PermissionsFallbackInstructionsText => AppState.Permissions.IsAllGranted ? "" : AppState.Language.Permissions_Fallback_Instructions;

    public string OpenAppSettingsText => AppState.Language.Open_App_Settings;
    public string ForegroundLocationPermissionText => AppState.Language.Permission_ForegroundLocation;
    public string BackgroundLocationPermissionText => AppState.Language.Permission_BackgroundLocation;
    public string StoragePermissionText => AppState.Language.Permission_External_Storage;
    public string PhoneStatePermissionText => AppState.Language.Permission_Phone_State;
    public string AudioRecordingPermissionText => AppState.Language.Permission_Audio_Recording;
    public string InstallPackagesPermissionText => AppState.Language.Permission_Install_Packages;
    public string OverlayPermissionText => AppState.Language.Permission_Appear_On_Top;
    public string ForegroundSerivicePermissionText => "Foreground Service";
    public string BypassPermissionText => AppState.Language.Permission_Bypass;
    public string DisableBatteryOptimizationText => "Disable Battery Optimization";
    public string BluetoothTetheringText => AppState.Language.Permission_Bluetooth_Tethering;
    public string BluetoothText => AppState.Language.Permission_Bluetooth;
    public string PostNotificationsText => "Post Notifications";
    public string PackageUsageStatistics => "Network Data Usage";

    public override void Prepare()
    {
        base.Prepare();

        // Paired with the removal in ViewDestroy; without it, the shared permission state would
        // keep calling into a view model whose view is gone.
        AppState.Permissions.PermissionsListUpdated += Permissions_PermissionsListUpdated;
    }

    public override async void ViewAppeared()
    {
        base.ViewAppeared();

        // Awaited before refreshing bindings so the flags reflect any change made while the view
        // was hidden, such as in app settings.
        await AppState.Permissions.ReadCurrentStatusAsync();
        RaiseAllPropertiesChanged();

        if (AppState.Permissions.IsAllGranted)
        {
            // Only the first appearance leaves automatically; on later visits with everything
            // granted, the screen stays and shows the Continue text instead.
            if (_IsFirstAppearence)
                AppState.PageNav.GoHomeAsync();
        }
        else if (_StartedAskingForPermissions && !ShowBypassButton)
        {
            // Runs only after the user has started the chain and no bypass is offered, so each
            // return to the screen asks for the next pending permission.
            await RequestNextPermissionAsync();
            RaiseAllPropertiesChanged();
        }

        _IsFirstAppearence = false;
    }

    public override void ViewDisappeared()
    {
        base.ViewDisappeared();

        // Lets other listeners react on leaving, since grants may have changed while this screen
        // was shown.
        AppState.NativeSystem.RaiseUserPermissionsChanged();
    }

    public override void ViewDestroy(bool viewFinishing = true)
    {
        base.ViewDestroy(viewFinishing);

        AppState.Permissions.PermissionsListUpdated -= Permissions_PermissionsListUpdated;
    }

    /// <summary>
    /// Each read of this property builds a new command instance.
    /// </summary>
    public ICommand RequestPermissionsCommand =>
        new MvxAsyncCommand(async () =>
        {
            _StartedAskingForPermissions = true;

            await RequestNextPermissionAsync();
        });

    public ICommand BypassPermissionsCommand =>
        new MvxAsyncCommand(async () =>
        {
            // The flag is set before the change event is raised, so handlers already see the
            // bypass, and only then does navigation go home.
            AppState.Vehicle.BypassSoftwareInstallPermissionThisSession = true;
            AppState.NativeSystem.RaiseUserPermissionsChanged();
            await AppState.PageNav.GoHomeAsync();
        });

    public ICommand OpenAppSettingsCommand =>
        new MvxCommand(() => AppState.NativeSystem.OpenAppSettings());

    async Task RequestNextPermissionAsync()
    {
        // Handles the next pending permission; navigation home happens only once that check leaves
        // every permission granted.
        await AppState.Permissions.CheckPendingPermissionAsync();
        if (AppState.Permissions.IsAllGranted)
            AppState.PageNav.GoHomeAsync();
    }

    /// <summary>
    /// Any list change refreshes every binding instead of tracking which individual properties
    /// depend on it.
    /// </summary>
    void Permissions_PermissionsListUpdated(object sender, System.EventArgs e) => RaiseAllPropertiesChanged();
}
