/*
 * Backs the home page: localized labels, driver and vehicle figures, unread message counts, the
 * app update and tethering buttons, and swipe navigation. Prepare subscribes to four vehicle and
 * message events and starts a ten second timer. The handlers and the timer only raise property
 * changes, so each bound value is recomputed from AppState when the view reads it. ViewDestroy
 * removes the same four subscriptions and stops the timer, so Prepare and ViewDestroy must stay
 * paired.
 */
using System;
using System.Linq;
using System.Windows.Input;
using MvvmCross.Commands;
using MvvmCross.UI;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.Permissions;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.ViewModels
{
    public class HomeViewModel : BasePageViewModel
    {
        private readonly IMvxNativeColor _NativeColor;
        /// <summary>
        /// Created in the constructor but only running between Prepare and ViewDestroy. It calls
        /// RefreshTimeProperties every 10000 ms, because vacant time has no change event here and
        /// both time texts are clock strings.
        /// </summary>
        private PCLTimer _TimeUpdateTimer;

        public string CarNumberTerse { get { return CarNumber.Ellipsize(7); } }

        public string MyTripsText { get { return AppState.Language.My_Trips; } }
        public string PlotText { get { return AppState.Language.Plot; } }
        public string MessagesText { get { return AppState.Language.Messages; } }
        public string TripHistoryText { get { return AppState.Language.Trip_History; } }
        public string HistoryText { get { return AppState.Language.History; } }
        public string SettingsText { get { return AppState.Language.Settings; } }
        public string NavigateText { get { return AppState.Language.Navigate; } }
        public string VehicleText { get { return AppState.Language.Vehicle; } }

        public string OnRosterAbbreviation { get { return AppState.Language.Roster_Abbreviation; } }
        public bool OnRoster { get { return AppState.Vehicle.OnRoster; } }

        public string DriverText { get { return AppState.Language.Driver; } }
        public string PointsText { get { return AppState.Language.Points; } }
        public string LogOffText { get { return AppState.Language.Log_Off; } }

        /// <summary>
        /// Hidden only when manual logon is turned off in the driver logon settings and the user is
        /// not an admin.
        /// </summary>
        public bool IsLogoffButtonVisible => !AppState.ConfigModules.VehicleSettings.DriverLogonSettings.NoManualLogon || IsAdmin;

        public bool ShowDriverPoints => AppState.ConfigModules.VehicleSettings.DriverLogonSettings.DriverPointsEnabled;
        public string DriverPointsText
        {
            get
            {
                // Values at or below -32768 are shown as a dash instead of a number.
                if (AppState.Vehicle.DriverPoints <= -32768)
                    return "-";
                return AppState.Vehicle.DriverPoints.ToString();
            }
        }

        /// <summary>
        /// Both this and HasUnreadMessages walk the whole message history on each read;
        /// MessageState_MessagesModified tells the view when to read again.
        /// </summary>
        public string UnreadMessageCount { get { return AppState.Messages.MessageHistory.Where(s => s.IsUnread).Count().ToString(); } }
        public bool HasUnreadMessages { get { return AppState.Messages.MessageHistory.Where(s => s.IsUnread).Count() > 0; } }

        public string WorkingTimeLeftDescriptionText { get { return AppState.Language.Logon_Time_Left; } }
        /// <summary>
        /// A negative minute count gives empty text and hides the row through ShowWorkingTimeLeft;
        /// otherwise 95 minutes shows as 01:35. The hh specifier takes only the hours part, so 1500
        /// minutes also shows as 01:00.
        /// </summary>
        public string WorkingTimeLeftText { get {return AppState.Vehicle.WorkingMinutesLeft < 0 ? string.Empty: TimeSpan.FromMinutes(AppState.Vehicle.WorkingMinutesLeft).ToString(@"hh\:mm"); } }
        public bool ShowWorkingTimeLeft {  get { return AppState.Vehicle.WorkingMinutesLeft >= 0; } }
        public bool ShowTimeAvailable { get { return !AppState.ConfigModules.VehicleSettings.PlotSettings.IsHideVacantTime && AppState.Vehicle.IsGpsWorkAvailable; } }
        public string TimeAvailableText { get{ return AppState.Language.Time_Available;} }
        /// <summary>
        /// Empty whenever ShowTimeAvailable is false, which happens when vacant time is hidden by
        /// plot settings or GPS work is unavailable.
        /// </summary>
        public string TimeAvailableTimeText { get {return !ShowTimeAvailable ? string.Empty : TimeSpan.FromMinutes(AppState.Vehicle.VacantTimeMinutes).ToString(@"hh\:mm"); } }


        /// <summary>
        /// Empty until a newer app package has been downloaded; then it is the localized install
        /// word, " v. " and the downloaded version.
        /// </summary>
        public string UpdateAppVersionText { get { return AppState.NativeSystem.IsNewAppVersionDownloaded ? AppState.Language.Install + " v. " + AppState.Storage.DownloadedAppVersion : ""; } }
        public bool IsUpdateAppVersionVisible { get{ return IsLogoffPermitted && AppState.NativeSystem.IsNewAppVersionDownloaded;} }

        public string TetheringPermissionsText { get { return AppState.Language.Permission_Bluetooth_Tethering; } }
        /// <summary>
        /// Shown only when a VerifoneVimTerminal is registered among the IO devices, that device is
        /// not connected, and the Bluetooth tethering permission is not granted.
        /// </summary>
        public bool IsTetheringButtonVisible { get { return AppState.Devices.IODevices.TryGetValue(typeof(VerifoneVimTerminal), out var device) && !device.IsConnected && !PermissionState.Instance.BluetoothTethering.IsGranted; } }

        /// <summary>
        /// This and ShowAdvanceBookingCount both follow IsAdvanceBookingEnabled from the base
        /// class.
        /// </summary>
        public bool ShowAdvanceBookingIcon => IsAdvanceBookingEnabled;

        public bool ShowAdvanceBookingCount => IsAdvanceBookingEnabled;

        public bool IsDriverPortalAvailable => AppState.CityFleetSettings.IsDriverPortalAvailable;
        public bool IsDriverPortalDisabled => !AppState.CityFleetSettings.IsDriverPortalAvailable;

        public HomeViewModel(IMvxNativeColor nativeColor)
        {
            _NativeColor = nativeColor;

            _TimeUpdateTimer = new PCLTimer(RefreshTimeProperties, 10000);
        }

        public override void Prepare()
        {
            base.Prepare();
            AppState.Vehicle.AppUpdateDownloaded += VehicleState_AppUpdateDownloaded;
            AppState.Vehicle.DriverPointsChanged += VehicleState_DriverPointsChanged;
            AppState.Vehicle.WorkingMinutesLeftChanged += VehicleState_WorkingMinutesLeftChanged;
            AppState.Messages.MessagesModified += MessageState_MessagesModified;
            _TimeUpdateTimer.Start();
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
            AppState.Vehicle.DriverPointsChanged -= VehicleState_DriverPointsChanged;
            AppState.Vehicle.AppUpdateDownloaded -= VehicleState_AppUpdateDownloaded;
            AppState.Vehicle.WorkingMinutesLeftChanged -= VehicleState_WorkingMinutesLeftChanged;
            AppState.Messages.MessagesModified -= MessageState_MessagesModified;
            _TimeUpdateTimer.Stop();
        }

        public void VehicleState_AppUpdateDownloaded(object sender, EventArgs e)
        {
            RaisePropertyChanged(() => UpdateAppVersionText);
            RaisePropertyChanged(() => IsUpdateAppVersionVisible);
        }

        private void VehicleState_DriverPointsChanged(object sender, int e)
        {
            RaisePropertyChanged(() => DriverPointsText);
        }

        private void VehicleState_WorkingMinutesLeftChanged(object sender, int workingMiutestLeft)
        {
            RaisePropertyChanged(() => ShowWorkingTimeLeft);
            RaisePropertyChanged(() => WorkingTimeLeftText);
        }

        private void MessageState_MessagesModified(object sender, MessageData messageData)
        {
            RaisePropertyChanged(() => HasUnreadMessages);
            RaisePropertyChanged(() => UnreadMessageCount);
            // MessagesText is raised too, so the label is re-read along with the count.
            RaisePropertyChanged(() => MessagesText);
        }

        /// <summary>
        /// Before navigating, an unplotted vehicle whose plot privilege allows GPS work is plotted.
        /// Then a left swipe runs NavigateCoverCommand, a right swipe opens the stats page, and
        /// other directions do nothing more.
        /// </summary>
        public override void VehicleState_SwipeDetected(object sender, TouchScreenSwipeDirection direction)
        {
            if (!AppState.Vehicle.IsPlotted && AppState.Vehicle.IsGpsWorkAllowedForCurrentPlotPrivilege)
            {
                PlotCommand.Execute(null);
            }

            switch (direction)
            {
                case TouchScreenSwipeDirection.Left:
                    NavigateCoverCommand.Execute(null);
                    break;
                case TouchScreenSwipeDirection.Right:
                    AppState.PageNav.NavigateAsync<StatsViewModel>();
                    break;
            }
        }

        /// <summary>
        /// Raises changes only; the bound getters read the values again from AppState.
        /// </summary>
        private void RefreshTimeProperties()
        {
            RaisePropertyChanged(() => ShowWorkingTimeLeft);
            RaisePropertyChanged(() => WorkingTimeLeftText);

            RaisePropertyChanged(() => ShowTimeAvailable);
            RaisePropertyChanged(() => TimeAvailableTimeText);
        }

        public ICommand UpdateAppCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // With install permission, the start of the software update is reported over
                    // UDP with the downloaded version before the install is attempted. Without it,
                    // the session bypass flag is cleared and the permissions page is opened.
                    if (AppState.Permissions.InstallPackages.IsGranted)
                    {
                        AppState.CommsUdp.SendEventNotificationWithMessage(EventNotification.EventType.SoftwareUpdate, EventNotification.ActionType.Started, AppState.Storage.DownloadedAppVersion);
                        AppState.NativeSystem.TryExecuteApkInstall(AppState.Storage.DownloadedAppVersion);
                    }
                    else
                    {
                        AppState.Vehicle.BypassSoftwareInstallPermissionThisSession = false;
                        AppState.PageNav.NavigateAsync<PermissionsViewModel>();
                    }
                });
            }
        }

        public ICommand TetheringPermissionsCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    AppState.Devices.RequestBluetoothTether(true);
                });
            }
        }
    }
}
