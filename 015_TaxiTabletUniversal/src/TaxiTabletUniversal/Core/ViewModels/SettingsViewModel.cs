/*
 * Backs the settings screen: it exposes localized labels, vehicle and location readouts,
 * admin-only diagnostics, toggles that read and write AppState, and commands that reset or refresh
 * configuration modules or open other pages. Prepare subscribes to location, config-reset and
 * driver-points events, seeds the position fields and starts the voltage timer. ViewDestroy
 * removes those subscriptions and stops the timers, so the two must stay paired. The selected tab
 * is one private field, changed by the tab commands and by swipes, and each change is followed by
 * a full property refresh. Admin-gated actions check IsAdmin and otherwise open the PIN pad, where
 * every keypress re-runs authentication through the AdminPIN setter.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Input;
using MvvmCross;
using MvvmCross.Commands;
using TaxiTabletUniversal.Core.ClientProtocol;
using static TaxiTabletUniversal.Core.ClientProtocol.Payload.MessagePacket;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.ViewModels
{
    /// <summary>
    /// Most getters read AppState live and cache nothing, so a value reaches the screen only when a
    /// change notification for it is raised. RaiseAllPropertiesChanged is the broad refresh used
    /// after tab changes, a successful admin PIN and an added config set.
    /// </summary>
    public class SettingsViewModel : BasePageViewModel
    {
        /// <summary>
        /// The enum order drives swipe navigation. Values 0 to 4 are cycled by
        /// VehicleState_SwipeDetected, and on phones the last value is dropped from the cycle.
        /// PaymentsVisible must therefore stay last, and reordering the values changes the swipe
        /// sequence.
        /// </summary>
        public enum SettingsTabVisible
        {
            InformationSettingsVisible,
            DriverSettingsVisible,
            VehicleSettingsVisible,
            ModulesVisible,
            PaymentsVisible
        }

        public string LatText => "Lat";
        public string LonText => "Lon";
        public string MifYText => "MIF Y";
        public string MifXText => "MIF X";
        public string AudioNotificationOnAvailableTripsUpdateText => AppState.Language.Audio_notification_on_Available_Trips_update;
        public string AudioNotificationOnNewAreaText => AppState.Language.Audio_notification_on_Area_Change;
        public string AudioNotificationOnNewPlotPositionText => AppState.Language.Audio_notification_on_Plot_Position_Change;
        public string EnableMeterAnnouncementsText => AppState.Language.Enable_Meter_Announcements;
        public string MobileSupervisorText => GlobalState.IsPhone ? AppState.Language.Mobile_Super : AppState.Language.Mobile_Supervisor; // Mobile Super really needs to fit, must use landscape orientation because it is a full takeover app.
        public string ConnectedToText => AppState.Language.Connected_to;
        public string AssetIdText => AppState.Language.Asset_ID + ":";
        public string IgnitionStatusText => AppState.Language.Ignition_Status + ":";
        public string AlarmButtonStatusText => AppState.Language.Alarm_Status + ":";
        public string SupportedDevicesText => AppState.Language.Supported_Devices;
        public string ConfigModuleText => AppState.Language.Config_Module;
        public string VersionText => AppState.Language.Version;
        public string CheckForUpdatesText => AppState.Language.Check_For_Updates;
        public string ResetAllModulesText => AppState.Language.Reset_All_Modules;
        public string ModifySettingsText => AppState.Language.Modify_Settings;
        public string ClearTripHistoryText => AppState.Language.Clear_Trip_History;
        public string ConnectDevicesText => AppState.Language.Connect_Devices;
        public string EnterPinText => AppState.Language.Enter_PIN_to_modify_settings;
        public string UptimeLabelText => AppState.Language.Uptime;
        /// <summary>
        /// Queries the devices layer on every read; nothing here raises a change for it apart from
        /// full refreshes.
        /// </summary>
        public string InteracKeys => "Interac Keys: " + AppState.Devices.GetInteracKeys();
        /// <summary>
        /// Built once in the constructor; its keys read and write AdminPIN.
        /// </summary>
        public IList<KeypadObject> AdminKeypadItems { get; private set; }

        public bool ShowDriverPoints => AppState.ConfigModules.VehicleSettings.DriverLogonSettings.DriverPointsEnabled;
        /// <summary>
        /// A DriverPoints value at or below short.MinValue is treated as no value and shown as "-".
        /// For example, -32768 gives "-" while 0 gives "0".
        /// </summary>
        public string DriverPointsText => AppState.Vehicle.DriverPoints <= short.MinValue ? "-" : AppState.Vehicle.DriverPoints.ToString();
        public string PointsText => AppState.Language.Points;
        public string UptimeText => AppState.UpTimeText;
        public string MapThemeText => AppState.Language.Map_Theme;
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
        public string PermissionsText => AppState.Language.Permissions;
        public PermissionState Permissions => AppState.Permissions;

        #region MapTheme
        /// <summary>
        /// Returns the static list shared by every instance. The first constructor that finds it
        /// empty fills it, so its descriptions use the language that was active at that moment.
        /// </summary>
        public ObservableCollection<MapTheme> MapThemes
        { 
            get => _MapThemes;
        }

        public MapTheme SelectedMapTheme
        {
            // Looks up the theme whose Id equals the vehicle's stored UITheme cast to int. If none
            // matches, a new Day theme is returned. MapTheme equality compares only Id, so this
            // fallback equals the Day entry in the list for selection bindings.
            get { return _MapThemes.FirstOrDefault(x => x.Id == (int)AppState.Vehicle.SelectedUITheme) ?? new MapTheme((int)UITheme.Day, AppState.Language.Day); }
            set
            {
                // Only the Id is stored; the description is looked up again from the list on the
                // next read.
                AppState.Vehicle.SelectedUITheme = (UITheme)value.Id;
                RaisePropertyChanged(() => SelectedMapTheme);
            }
        }
        #endregion MapTheme

        #region AdminPIN
        /// <summary>
        /// Holds the digits typed so far on the admin keypad and is cleared after a successful
        /// check.
        /// </summary>
        private string _AdminPIN = "";

        public string AdminPIN
        {
            get => _AdminPIN;
            set 
            { 
                _AdminPIN = value;

                // Authentication runs on every change, so each keypress tests the partial PIN. The
                // pad closes as soon as a check succeeds.
                bool isAdmin = AppState.MidaFenSettings.AuthentiateAdmin(_AdminPIN);

                if (isAdmin)
                {
                    // Prevent storing an app login PIN in memory
                    _AdminPIN = "";
                    IsAdminPINViewVisible = false;
                    // A full refresh is used because gaining admin rights changes many
                    // admin-dependent values, such as ShowCityId and ShowSoftMeterDiagnostics.
                    RaiseAllPropertiesChanged();
                }

                // Raised on both paths, so after a successful check the bound entry field shows
                // the cleared empty value.
                RaisePropertyChanged(() => AdminPIN);                
            }
        }

        private bool _IsAdminPINViewVisible;
        /// <summary>
        /// Shown by AdminCommand and by admin-only commands used without admin rights; hidden by
        /// AdminCancelCommand and after a successful PIN.
        /// </summary>
        public bool IsAdminPINViewVisible
        {
            get => _IsAdminPINViewVisible;
            set
            {
                _IsAdminPINViewVisible = value;
                RaisePropertyChanged(() => IsAdminPINViewVisible);
            }
        }

        /// <summary>
        /// Each read of this and the other command properties builds a new command instance; the
        /// commands hold no state of their own.
        /// </summary>
        public ICommand AdminCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    IsAdminPINViewVisible = true;
                });
            }
        }

        public ICommand AdminCancelCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    IsAdminPINViewVisible = false;
                });
            }
        }
        #endregion AdminPIN

        public bool IsNotAdmin => !IsAdmin;
        /// <summary>
        /// Hidden when the serial number is null, empty or whitespace.
        /// </summary>
        public bool ShowPaymentTerminalSerialNumber => !string.IsNullOrWhiteSpace(PaymentTerminalSerialNumber);

        public bool ShowMobileSupervisor => AppState.Vehicle.DriverHasAnyMobileSupervisorAbility;
        public bool CanChangeDriverPIN => AppState.ConfigModules.VehicleSettings.DriverLogonSettings.IsDriverPINChangeEnabled;

        #region Config

        public string SybenoUpdateLog
        {
            get => AppState.Storage.SybenoUpdateLog;
        }

        /// <summary>
        /// Copies the device dictionary's values into an array on each read, so the result is a
        /// snapshot that does not follow later additions.
        /// </summary>
        public ICollection<IODevice> AvailableDevices => AppState.Devices.IODevices.Values.ToArray();

        public ICommand ResetSelectedConfigModuleCommand
        {
            get
            {
                // The parameter is the summary bound to the tapped row; its ModuleType selects
                // which module is reset.
                return new MvxCommand<ConfigModuleSummary>((ConfigModuleSummary configModuleSummary) =>
                {
                    // Without admin rights nothing is reset. The PIN pad opens instead, and the
                    // user must tap again after authenticating.
                    if (IsAdmin)
                    {
                        MessageResponse[] responses = {
                            new MessageResponse(AppState.Language.Cancel, Color_DefaultButton, () => { }),
                            new MessageResponse(AppState.Language.Reset, Color_AlertCritical, () => {
                                // The stored set is removed before the request for the same module
                                // type is sent; the Cancel response does nothing.
                                AppState.ConfigModules.RemoveConfigSet(configModuleSummary.ModuleType);
                                AppState.CommsUdp.SendConfigRequest(configModuleSummary.ModuleType);
                            }),
                        };
                        
                        string subject = AppState.Language.Reset_Configuration_Module + "?";
                        // The dialog body is the module's enum name passed through the same
                        // camel-case spacer that ConfigModuleSummary.Name uses.
                        string message = StringParser.AddSpacesToCamelCaseString(configModuleSummary.ModuleType.ToString());

                        AppState.Messages.DisplayImmediateNotification(subject, message, responses);
                    }
                    else
                        IsAdminPINViewVisible = true;
                });
            }
        }

        public ICommand ResetAllConfigModulesCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    if (IsAdmin)
                    {
                        MessageResponse[] responses = {
                            new MessageResponse(AppState.Language.Cancel, Color_DefaultButton, () => { }),
                            new MessageResponse(AppState.Language.Reset_All, Color_AlertCritical, () => {
                                // Unlike the single-module reset, no per-module request is sent
                                // here; the config update timer is reset instead.
                                AppState.ConfigModules.RemoveAllConfigSets();
                                AppState.CommsUdp.ResetConfigUpdateTimer();
                            }),
                        };
                        
                        string subject = AppState.Language.Reset_All_Configuration_Modules + "?";
                        string message = AppState.Language.You_will_not_be_able_to_use_all_taxi_capabilities_while_the_modules_are_downloading;

                        AppState.Messages.DisplayImmediateNotification(subject, message, responses);
                    }
                    else
                        IsAdminPINViewVisible = true;
                });
            }
        }

        public ICommand UpdateAllConfigModulesCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // No admin check applies; the argument-less SendConfigRequest overload is used
                    // rather than one call per module.
                    AppState.CommsUdp.SendConfigRequest();
                });
            }
        }

        /// <summary>
        /// The constructor, Prepare and Instance_ConfigSetReset each replace this collection
        /// wholesale. The setter raises a change so the list binding picks up the new instance.
        /// </summary>
        public ObservableCollection<ConfigModuleSummary> ConfigModuleCollection
        {
            get => _ConfigModuleCollection;
            set
            {
                _ConfigModuleCollection = value;
                RaisePropertyChanged(() => ConfigModuleCollection);
            }
        }

        /// <summary>
        /// One row of the module list. When rows are built from ModuleVersions, only VersionNumber
        /// is copied into VersionData.
        /// </summary>
        public class ConfigModuleSummary
        {
            public VehicleModuleType ModuleType { get; set; }

            public string Name
            {
                // Computed from ModuleType on each read, so it needs no change notification of its
                // own.
                get { return StringParser.AddSpacesToCamelCaseString(ModuleType.ToString()); }
            }

            public ConfigVersionData VersionData { get; set; } = new ConfigVersionData();
        }

        #endregion Config

        #region MifRefX
        /// <summary>
        /// The four MIF values are filled from AppState.Location.RefLatLon and MultLatLon in
        /// Prepare only; location events do not update them.
        /// </summary>
        private float _MifRefX;
        public float MifRefX
        {
            get => _MifRefX;
            set
            {
                _MifRefX = value;
                RaisePropertyChanged(() => MifRefX);
            }
        }
        #endregion MifRefX

        #region MifRefY
        private float _MifRefY;
        public float MifRefY
        {
            get => _MifRefY;
            set
            {
                _MifRefY = value;
                RaisePropertyChanged(() => MifRefY);
            }
        }
        #endregion MifRefY

        #region MifMultX
        private int _MifMultX;
        public int MifMultX
        {
            get => _MifMultX;
            set
            {
                _MifMultX = value;
                RaisePropertyChanged(() => MifMultX);
            }
        }
        #endregion MifMultX

        #region MifMultY
        private int _MifMultY;
        public int MifMultY
        {
            get => _MifMultY;
            set
            {
                _MifMultY = value;
                RaisePropertyChanged(() => MifMultY);
            }
        }
        #endregion MifMultY

        #region Longitude
        private double _Longitude;
        public double Longitude
        {
            // The rounding is for display only. The field keeps the full value and the getter
            // rounds to 9 decimals, so 43.12345678912 reads as 43.123456789.
            get => System.Math.Round(_Longitude, 9);
            set
            {
                _Longitude = value;
                RaisePropertyChanged(() => Longitude);
            }
        }
        #endregion Longitude

        #region Latitude
        private double _Latitude;
        public double Latitude
        {
            get => System.Math.Round(_Latitude, 9);
            set
            {
                _Latitude = value;
                RaisePropertyChanged(() => Latitude);
            }
        }
        #endregion Latitude

        #region SpeedText
        private string _SpeedText = "";
        public string SpeedText
        {
            get => _SpeedText;
            set
            {
                _SpeedText = value;
                RaisePropertyChanged(() => SpeedText);
            }
        }
        #endregion SpeedText

        #region SessionOdometerText
        private string _SessionOdometerText = "";
        public string SessionOdometerText
        {
            get => _SessionOdometerText;
            set
            {
                _SessionOdometerText = value;
                RaisePropertyChanged(() => SessionOdometerText);
            }
        }
        #endregion SessionOdometerText

        #region OdometerText
        private string _OdometerText = "";
        public string OdometerText
        {
            get => _OdometerText;
            set
            {
                _OdometerText = value;
                RaisePropertyChanged(() => OdometerText);
            }
        }
        #endregion OdometerText

        #region CrossGeolocator_Longitude
        private double _CrossGeolocator_Longitude;
        public double CrossGeolocator_Longitude
        {
            // Rounded to 9 decimals on read, the same way as Latitude and Longitude.
            get => System.Math.Round(_CrossGeolocator_Longitude, 9);
            set
            {
                _CrossGeolocator_Longitude = value;
                RaisePropertyChanged(() => CrossGeolocator_Longitude);
            }
        }
        #endregion CrossGeolocator_Longitude

        #region CrossGeolocator_Latitude
        private double _CrossGeolocator_Latitude;
        public double CrossGeolocator_Latitude
        {
            get => System.Math.Round(_CrossGeolocator_Latitude, 9);
            set
            {
                _CrossGeolocator_Latitude = value;
                RaisePropertyChanged(() => CrossGeolocator_Latitude);
            }
        }
        #endregion CrossGeolocator_Latitude

        #region CrossGeolocator_SpeedText
        private string _CrossGeolocator_SpeedText = "";
        public string CrossGeolocator_SpeedText
        {
            get => _CrossGeolocator_SpeedText;
            set
            {
                _CrossGeolocator_SpeedText = value;
                RaisePropertyChanged(() => CrossGeolocator_SpeedText);
            }
        }
        #endregion CrossGeolocator_SpeedText

        #region CrossGeolocator_SessionOdometerText
        private string _CrossGeolocator_SessionOdometerText = "";
        public string CrossGeolocator_SessionOdometerText
        {
            get => _CrossGeolocator_SessionOdometerText;
            set
            {
                _CrossGeolocator_SessionOdometerText = value;
                RaisePropertyChanged(() => CrossGeolocator_SessionOdometerText);
            }
        }
        #endregion CrossGeolocator_SessionOdometerText

        #region SoftMeterDiagnosticsText
        /// <summary>
        /// The setter also raises ShowSoftMeterDiagnostics because that flag depends on whether
        /// this text is blank.
        /// </summary>
        private string _SoftMeterDiagnosticsText = "";
        public string SoftMeterDiagnosticsText
        {
            get => _SoftMeterDiagnosticsText;
            set
            {
                _SoftMeterDiagnosticsText = value;
                RaisePropertyChanged(() => SoftMeterDiagnosticsText);
                RaisePropertyChanged(() => ShowSoftMeterDiagnostics);
            }
        }
        #endregion SoftMeterDiagnosticsText

        #region ShowSoftMeterDiagnostics
        /// <summary>
        /// Shown only to admins and only when the diagnostics text is not blank. On tablets that is
        /// enough; on phones the soft meter must also be running.
        /// </summary>
        public bool ShowSoftMeterDiagnostics => IsAdmin && !string.IsNullOrWhiteSpace(_SoftMeterDiagnosticsText) && (GlobalState.IsTablet || (GlobalState.IsPhone && AppState.SoftMeter.IsRunning));
        #endregion ShowSoftMeterDiagnostics

        #region DeviceId
        /// <summary>
        /// DeviceId and AssetID read the same stored asset id, one as a number and one as text.
        /// </summary>
        public uint DeviceId => AppState.StorageSecure.AssetId;
        #endregion DeviceId

        public bool IsClearJobHistoryButtonVisible => false;

        #region ServerUri
        /// <summary>
        /// The host and port are joined with a colon.
        /// </summary>
        public string ServerUri => AppState.StorageSecure.DispatchServerUri + ":" + AppState.StorageSecure.DispatchServerPort.ToString();
        #endregion ServerUri

        #region ServerUriColor
        public System.Drawing.Color ServerUriColor
        {
            get
            {
                // The server address is colored critical when no customer configuration file name
                // is recorded (null or empty), and white otherwise.
                return !string.IsNullOrEmpty(AppState.MidaFenSettings.LoadedCustomerConfigurationFile) ? Color_White : Color_AlertCritical;
            }
        }
        #endregion ServerUriColor

        #region AssetID
        public string AssetID
        {
            get => AppState.StorageSecure.AssetId.ToString();
        }
        #endregion AssetID

        #region PrimaryFleetText
        public string PrimaryFleetText
        {
            // Indexes FleetsSettings by the vehicle's primary fleet sequence number and appends
            // that number in brackets. For example, sequence 2 for a fleet named "North" shows
            // "North (2)".
            get => AppState.ConfigModules.FleetsSettings[AppState.Vehicle.PrimaryFleetSequenceNumber].FleetName + " (" + AppState.Vehicle.PrimaryFleetSequenceNumber.ToString() + ")";
        }
        #endregion PrimaryFleetText

        public string PrimaryFleetLabelText => AppState.Language.Primary_Fleet;

        public string SupportedFleetsLabelText => AppState.Language.Supported_Fleets;

        public string WorkingConditionsLabelText => AppState.Language.Working_Conditions;

        public string InformationTabText => AppState.Language.Settings_Information_Tab;
        public string DriverTabText => AppState.Language.Settings_Driver_Tab;
        public string VehicleTabText => AppState.Language.Settings_Vehicle_Tab;
        public string ModulesTabText => AppState.Language.Settings_Modules_Tab;
        public string PaymentsTabText => AppState.Language.Payments;
        public string ChangelogText => AppState.Language.Changelog;

        #region BeepOnNewCoverJobAndAdvanceBooking
        /// <summary>
        /// These pass-through setters raise no notification; the matching toggle commands raise it
        /// after flipping the value.
        /// </summary>
        public bool BeepOnNewCoverJobAndAdvanceBooking
        {
            get => AppState.Vehicle.BeepOnNewCoverJobAndAdvanceBooking;
            set => AppState.Vehicle.BeepOnNewCoverJobAndAdvanceBooking = value;
        }
        #endregion BeepOnNewCoverJobAndAdvanceBooking

        public ICommand ToggleCoverjobAdvanceBookingBeep
        {
            get
            {
                return new MvxCommand(() =>
                {
                    BeepOnNewCoverJobAndAdvanceBooking = !BeepOnNewCoverJobAndAdvanceBooking;
                    RaisePropertyChanged(() => BeepOnNewCoverJobAndAdvanceBooking);
                });
            }
        }

        #region BeepOnNewArea
        public bool BeepOnNewArea
        {
            get => AppState.Vehicle.BeepOnNewArea;
            set => AppState.Vehicle.BeepOnNewArea = value;
        }
        #endregion BeepOnNewArea

        public ICommand ToggleNewAreaBeep
        {
            get
            {
                return new MvxCommand(() =>
                {
                    BeepOnNewArea = !BeepOnNewArea;
                    RaisePropertyChanged(() => BeepOnNewArea);
                });
            }
        }

        #region AnnounceNewPlotPosition
        public bool AnnounceNewPlotPosition
        {
            get => AppState.Vehicle.AnnounceNewPlotPosition;
            set => AppState.Vehicle.AnnounceNewPlotPosition = value;
        }
        #endregion AnnounceNewPlotPosition

        /// <summary>
        /// The plot-position option is shown only when the plot settings allow at least one keypad
        /// beep.
        /// </summary>
        public bool ShowAnnouncePlotPosition => AppState.ConfigModules.VehicleSettings.PlotSettings.MaxKeypadBeeps > 0;

        public ICommand ToggleNewPlotPositionAnnouncement
        {
            get
            {
                return new MvxCommand(() =>
                {
                    AnnounceNewPlotPosition = !AnnounceNewPlotPosition;
                    RaisePropertyChanged(() => AnnounceNewPlotPosition);
                });
            }
        }

        #region EnableMeterAnnouncements
        public bool EnableMeterAnnouncements
        {
            get => AppState.Vehicle.EnableMeterAnnouncements;
            set
            {
                // Only a real change does anything, so setting the same value again neither speaks
                // nor locks the toggle.
                if (AppState.Vehicle.EnableMeterAnnouncements != value)
                {
                    AppState.Vehicle.EnableMeterAnnouncements = value;

                    if (AppState.ConfigModules.VehicleSettings.AudioSettings.IsAnnounceControlChanges)
                    {
                        // When control changes are announced, the toggle is disabled. It stays
                        // disabled until EnableMeterAnnouncementsHysteresisTimeout runs from the
                        // hysteresis timer, so the setting cannot be flipped again before then.
                        AllowEnableMeterAnnouncements = false;
                        // This is required to start the timer running
                        _EnableMeterAnnouncementsHysteresisTimer.Start(false, false);

                        // The spoken text names the new state. While the meter is on it also
                        // appends ", " and the meter-engaged phrase, so switching on with the
                        // meter running speaks both.
                        string message = value ? AppState.Language.Meter_announcements_on : AppState.Language.Meter_announcements_off;
                        if (AppState.Jobs.IsMeterOn)
                            message += $", {AppState.Language.Meter_engaged}";

                        AppState.Devices.SpeakText(message);
                    }
                }
            }
        }

        public bool ShowEnableMeterAnnouncements => AppState.ConfigModules.VehicleSettings.AudioSettings.IsAllowDriverToTurnOffMeterAnnouncements;

        private bool _AllowEnableMeterAnnouncements = true;
        /// <summary>
        /// Bound as the enabled state of the toggle; the setter raises a change only when the value
        /// actually changes.
        /// </summary>
        public bool AllowEnableMeterAnnouncements
        {
            get => _AllowEnableMeterAnnouncements;
            set
            {
                if (_AllowEnableMeterAnnouncements != value)
                {
                    _AllowEnableMeterAnnouncements = value;
                    RaisePropertyChanged(() => AllowEnableMeterAnnouncements);
                }
            }
        }

        #endregion EnableMeterAnnouncements

        public ICommand ToggleEnableMeterAnnouncements
        {
            get
            {
                return new MvxCommand(() =>
                {
                    EnableMeterAnnouncements = !EnableMeterAnnouncements;
                    RaisePropertyChanged(() => EnableMeterAnnouncements);
                });
            }
        }

        #region AutoStartOnBoot
        public bool AutoStartOnBoot
        {
            get => AppState.StorageSecure.AutoRestart;
            set
            {
                // Writes are ignored while the option is hidden. The toggle command still raises a
                // change, so the control snaps back to the stored value.
                if (ShowAutoStartOnBoot)
                    AppState.StorageSecure.AutoRestart = value;
            }
        }

        public bool ShowAutoStartOnBoot => !AppState.MidaFenSettings.HideAutoStartOnBoot;
        #endregion AutoStartOnBoot

        #region LeftToRightLayout
        public bool LeftToRightLayout
        {
            get => AppState.Vehicle.LeftToRightLayout;
            set
            {
                // Raises IsLeftToRight and IsRightToLeft along with both layout properties, so
                // every binding tied to layout direction refreshes from this one setter.
                AppState.Vehicle.LeftToRightLayout = value;
                RaisePropertyChanged(() => IsLeftToRight);
                RaisePropertyChanged(() => IsRightToLeft);
                RaisePropertyChanged(() => LeftToRightLayout);
                RaisePropertyChanged(() => RightToLeftLayout);
            }
        }

        public bool RightToLeftLayout
        {
            get => !LeftToRightLayout;
            // Defined as the inverse and routed through LeftToRightLayout, so all four
            // notifications fire from one place.
            set => LeftToRightLayout = !value;
        }
        #endregion LeftToRightLayout

        public ICommand ToggleAutoStartOnBoot
        {
            get
            {
                return new MvxCommand(() =>
                {
                    AutoStartOnBoot = !AutoStartOnBoot;
                    RaisePropertyChanged(() => AutoStartOnBoot);
                });
            }
        }

        public ICommand ToggleLeftToRightLayout
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // No extra notification is needed here because the LeftToRightLayout setter
                    // raises all four.
                    LeftToRightLayout = !LeftToRightLayout;
                });
            }
        }

        public string HomeButtonPositionText => AppState.Language.Home_button_position;

        #region SelectTabLogic
        /// <summary>
        /// The selection flags and tab colors are derived from _VisibleTab and have no
        /// notifications of their own; they rely on the full refresh that follows each tab change.
        /// </summary>
        public bool IsInformationSettingsTabSelected => _VisibleTab == SettingsTabVisible.InformationSettingsVisible;
        public bool IsVehicleSettingsTabSelected => _VisibleTab == SettingsTabVisible.VehicleSettingsVisible;
        public bool IsDriverSettingsTabSelected => _VisibleTab == SettingsTabVisible.DriverSettingsVisible;
        public bool IsModulesTabSelected => _VisibleTab == SettingsTabVisible.ModulesVisible;
        public bool IsPaymentsTabSelected => _VisibleTab == SettingsTabVisible.PaymentsVisible;



        public System.Drawing.Color ShowInformationSettingsTabButtonColor
        {
            get
            {
                if (IsInformationSettingsTabSelected)
                    return Color_BrandBlue;
                else
                    return Color_DefaultButton;
            }
        }
        public System.Drawing.Color ShowVehicleSettingsTabButtonColor
        {
            get
            {
                if (IsVehicleSettingsTabSelected)
                    return Color_BrandBlue;
                else
                    return Color_DefaultButton;
            }
        }
        public System.Drawing.Color ShowDriverSettingsTabButtonColor
        {
            get
            {
                if (IsDriverSettingsTabSelected)
                    return Color_BrandBlue;
                else
                    return Color_DefaultButton;
            }
        }
        public System.Drawing.Color ShowModulesTabButtonColor
        {
            get
            {
                if (IsModulesTabSelected)
                    return Color_BrandBlue;
                else
                    return Color_DefaultButton;
            }
        }
        public System.Drawing.Color ShowPaymentsTabButtonColor
        {
            get
            {
                if (IsPaymentsTabSelected)
                    return Color_BrandBlue;
                else
                    return Color_DefaultButton;
            }
        }
        #endregion SelectTabLogic

        /// <summary>
        /// Defaults to the first enum value and is reset to InformationSettingsVisible in each
        /// Prepare, so reopening the page starts on the information tab.
        /// </summary>
        private SettingsTabVisible _VisibleTab;

        public ICommand ShowInformationSettingsTabCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    _VisibleTab = SettingsTabVisible.InformationSettingsVisible;
                    // The full refresh covers all five selection flags and colors, plus whatever
                    // tab content is bound.
                    RaiseAllPropertiesChanged();
                });
            }
        }

        public ICommand ShowDriverSettingsTabCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    _VisibleTab = SettingsTabVisible.DriverSettingsVisible;
                    RaiseAllPropertiesChanged();
                });
            }
        }


        public ICommand ShowVehicleSettingsTabCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    _VisibleTab = SettingsTabVisible.VehicleSettingsVisible;
                    RaiseAllPropertiesChanged();
                });
            }
        }

        public ICommand ShowModulesTabCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    _VisibleTab = SettingsTabVisible.ModulesVisible;
                    RaiseAllPropertiesChanged();
                });
            }
        }

        public ICommand ShowPaymentsTabCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    _VisibleTab = SettingsTabVisible.PaymentsVisible;
                    RaiseAllPropertiesChanged();
                });
            }
        }

        /// <summary>
        /// The report button needs both the on-demand option in driver logon settings and defect
        /// reporting enabled on the vehicle.
        /// </summary>
        public bool ShowOnDemandVehicleReportButton => AppState.ConfigModules.VehicleSettings.DriverLogonSettings.EnableVehicleDefectReportOnDemand && AppState.Vehicle.IsDefectReportEnabled;
        public string SendVehicleReportText => AppState.Language.Send_Vehicle_Report;

        public ICommand SendVehicleReportCommand
        {
            get => new MvxAsyncCommand(async () =>
            {
                // The form usage is set on the static FormsWizardViewModel property before
                // navigating; the parameter object passed carries none.
                FormsWizardViewModel.FormUsage = FormUsageType.VehicleDefect;
                await AppState.PageNav.NavigateAsync<FormsWizardViewModel, FormWizardParameter>(new FormWizardParameter());
            });
        }

        #region IgnitionStatus
        public bool IsIgnitionOn => AppState.Vehicle.IsIgnitionOn;
        public bool IsIgnitionOff => !AppState.Vehicle.IsIgnitionOn;
        #endregion IgnitionStatus

        #region AlarmStatus
        public bool IsAlarmOn => AppState.Vehicle.ShowAlarmTriggered;
        public bool IsAlarmOff => !AppState.Vehicle.ShowAlarmTriggered;
        #endregion AlarmStatus

        public ICommand GoIntoAlarmTestModeCommand
        {
            get
            {
                // Starts an alarm test countdown of 30. ViewDisappeared and ViewDestroy set it
                // back to 0.
                return new MvxCommand(() => AppState.Vehicle.SetAlarmTestTimeRemaining(30));
            }
        }

        #region CityID
        /// <summary>
        /// Shown only to admins and only when the city id is positive. The text pairs city id and
        /// vehicle id with " - ", so 12 and 345 give "12 - 345".
        /// </summary>
        public bool ShowCityId => IsAdmin && AppState.Vehicle.CityId > 0;
        public string CityIdLabelText => AppState.Language.City_Id + " - " + AppState.Language.Vehicle_Id;
        public string CityIDText => AppState.Vehicle.CityId.ToString() + " - " + AppState.Vehicle.VehicleID.ToString();
        #endregion CityID

        public string AutoStartOnBootText => AppState.Language.Auto_Start_On_Boot;

        #region Vehicle Voltage
        /// <summary>
        /// float.MinValue marks an unknown voltage: the text is empty and ShowVehicleVoltage is
        /// false. Otherwise two decimals are used, so 12.5 reads "12.50 V".
        /// </summary>
        public string VehicleVoltageValueText => AppState.Vehicle.Voltage == float.MinValue ? "" : AppState.Vehicle.Voltage.ToString("0.00") + " V";
        public string VehicleVoltageText => AppState.Language.Vehicle_Voltage + ":";
        public bool ShowVehicleVoltage => AppState.Vehicle.Voltage != float.MinValue;
        /// <summary>
        /// All three timers are created in the constructor. The voltage timer starts in Prepare,
        /// CheckDiagnosticsTimer starts or stops the diagnostics timer, and the meter announcement
        /// setter starts the hysteresis timer.
        /// </summary>
        private readonly PCLTimer _VehicleVoltageRefreshTimer;
        private readonly PCLTimer _MeterDiagnosticsTimer;
        private readonly PCLTimer _EnableMeterAnnouncementsHysteresisTimer;
        #endregion Vehicle Voltage

        #region Driver settings summary
        public string DriverFleetListText
        {
            get
            {
                List<string> list = new List<string>();
                try
                {
                    // Bit i of FleetPattern (0 to 15) maps to fleet i + 1. For example, a pattern
                    // of 0x0005 sets bits 0 and 2 and lists fleets 1 and 3, one name per line.
                    int mask = 0x0001;
                    for (int i = 0; i < 16; i++)
                    {
                        if ((AppState.Vehicle.FleetPattern & mask) == mask)
                            list.Add(AppState.ConfigModules.FleetsSettings[i + 1].FleetName);
                        mask = mask << 1;
                    }
                }
                catch (System.Exception)
                {
                    // Throws an exception if the list is not fully formed, just return no list in this case.
                }
                // The catch does not clear the list, so any names collected before a throw are
                // still joined and returned.
                return string.Join("\n", list.ToArray());
            }
        }

        public class NameDescriptionSummary
        {
            public string Name { get; set; }
            public string Description { get; set; }

            /// <summary>
            /// A plain name and description pair with no behavior.
            /// </summary>
            public NameDescriptionSummary(string name, string description)
            {
                Name = name;
                Description = description;
            }
        }
        public string DriverWorkingConditionsText
        {
            get
            {
                // Joins the working-condition descriptions one per line; false is passed to
                // GetDescriptions.
                return string.Join("\n", AppState.Vehicle.WorkingConditions.GetDescriptions(false));
            }
        }
        #endregion Driver settings summary

        /// <summary>
        /// Field initializers run before the constructor body, so this empty collection exists
        /// until the constructor assigns the built one.
        /// </summary>
        private ObservableCollection<ConfigModuleSummary> _ConfigModuleCollection = new ObservableCollection<ConfigModuleSummary>();

        public SettingsViewModel()
        {
            // Builds one row per ModuleVersions entry, keyed by module type. The same projection
            // is repeated in Prepare and Instance_ConfigSetReset, so a change to the row shape
            // must be made in all three.
            ConfigModuleCollection = new ObservableCollection<ConfigModuleSummary>(
                    AppState.ConfigModules.ModuleVersions.Select(x => new ConfigModuleSummary()
                    {
                        ModuleType = x.Key,
                        VersionData = new ConfigVersionData { VersionNumber = x.Value.VersionNumber }
                    })
                );

            // The keypad reads and writes AdminPIN through these delegates, so every keypress goes
            // through the authenticating setter.
            AdminKeypadItems = KeypadObject.CreateIntegerKeypad(() => AdminPIN, (value) => AdminPIN = value);

            // Intervals are in milliseconds, per the inline comments. The voltage tick only
            // re-raises the voltage properties, and the diagnostics tick pulls fresh text from the
            // soft meter.
            _VehicleVoltageRefreshTimer = new PCLTimer(RefreshVehicleVoltage, 5000); // 5 seconds
            _MeterDiagnosticsTimer = new PCLTimer(() => SoftMeterDiagnosticsText = AppState.SoftMeter.GetDiagnostics(), 1000); // 1 second
            // Built with 3000 and a final 1, with EnableMeterAnnouncementsHysteresisTimeout as the
            // callback that re-enables the meter announcement toggle.
            _EnableMeterAnnouncementsHysteresisTimer = new PCLTimer(null, EnableMeterAnnouncementsHysteresisTimeout, 3000, 1);

            // _MapThemes is static, so only the first instance fills it; later instances find
            // three entries and skip this block.
            if (_MapThemes.Count == 0)
            {
                _MapThemes.Add(new MapTheme((int)UITheme.Day, AppState.Language.Day));
                _MapThemes.Add(new MapTheme((int)UITheme.Night, AppState.Language.Night));
                _MapThemes.Add(new MapTheme((int)UITheme.FollowOs, AppState.Language.Follow_OS_Dark_Mode));
                RaisePropertyChanged(() => MapThemes);
            }
        }

        /// <summary>
        /// Runs on each navigation to the page. It subscribes to the three AppState events, decides
        /// the diagnostics timer, seeds the MIF and position fields from the current location,
        /// resets the tab, starts the voltage timer and rebuilds the module list.
        /// </summary>
        public override void Prepare()
        {
            base.Prepare();

            AppState.Location.LocationChanged += Location_LocationChanged;
            AppState.ConfigModules.ConfigSetReset += Instance_ConfigSetReset;
            AppState.Vehicle.DriverPointsChanged += VehicleState_DriverPointsChanged;
            CheckDiagnosticsTimer();

            MifRefX = AppState.Location.RefLatLon.X;
            MifRefY = AppState.Location.RefLatLon.Y;

            MifMultX = AppState.Location.MultLatLon.X;
            MifMultY = AppState.Location.MultLatLon.Y;

            Longitude = AppState.Location.Current.GpsLocation.Longitude;
            Latitude = AppState.Location.Current.GpsLocation.Latitude;

            _VisibleTab = SettingsTabVisible.InformationSettingsVisible;

            _VehicleVoltageRefreshTimer.Start();

            ConfigModuleCollection = new ObservableCollection<ConfigModuleSummary>(
                    AppState.ConfigModules.ModuleVersions.Select(x => new ConfigModuleSummary()
                    {
                        ModuleType = x.Key,
                        VersionData = new ConfigVersionData { VersionNumber = x.Value.VersionNumber }
                    })
                );
        }

        /// <summary>
        /// Reverses Prepare's subscriptions. Without this, AppState's events would keep a reference
        /// to this instance and keep calling its handlers after the page is gone.
        /// </summary>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);

            AppState.Location.LocationChanged -= Location_LocationChanged;
            AppState.ConfigModules.ConfigSetReset -= Instance_ConfigSetReset;
            AppState.Vehicle.DriverPointsChanged -= VehicleState_DriverPointsChanged;

            _VehicleVoltageRefreshTimer.Stop();
            _MeterDiagnosticsTimer.Stop();

            AppState.Vehicle.SetAlarmTestTimeRemaining(0); // Cancel alarm display and beeping (if counting down)
        }

        public override void ViewDisappeared()
        {
            base.ViewDisappeared();
            AppState.Vehicle.SetAlarmTestTimeRemaining(0); // Cancel alarm display and beeping (if counting down)
        }

        /// <summary>
        /// CheckDiagnosticsTimer is rerun after job changes and after admin changes, because its
        /// condition reads IsAdmin and IsSoftMeterVisible.
        /// </summary>
        protected override void JobState_CurrentJobChanged(object sender, JobState.JobChangeData jobChangeData)
        {
            base.JobState_CurrentJobChanged(sender, jobChangeData);
            CheckDiagnosticsTimer();
        }

        protected override void CityFleetSettings_AdminAuthenticationChanged(object sender, bool isAdmin)
        {
            base.CityFleetSettings_AdminAuthenticationChanged(sender, isAdmin);
            CheckDiagnosticsTimer();
        }

        /// <summary>
        /// Each location update sets position, speed and both odometer texts. Speed goes to the
        /// shared formatter in metres per second and the odometers in metres.
        /// </summary>
        protected void Location_LocationChanged(object sender, LocationData locationData)
        {
            Longitude = locationData.GpsLocation.Longitude;
            Latitude = locationData.GpsLocation.Latitude;

            SpeedText = FriendlyFormatter.SharedInstance.Format("speed", locationData.GpsLocation.Speed_mps);
            SessionOdometerText = FriendlyFormatter.SharedInstance.Format("distance", AppState.Location.SessionOdometerMeters);
            OdometerText = FriendlyFormatter.SharedInstance.Format("distance", AppState.Location.OdometerMeters);

            // Update both (ViewModel and Page) if this is an admin only setting displayed on the Information Tab
            if(IsAdmin)
            {
                // Uptime has no timer of its own; location updates act as its refresh tick, and
                // only for admins.
                RaisePropertyChanged(() => UptimeText);
            }
        }

        /// <summary>
        /// Refreshes every binding when a config set is added. The module list itself is rebuilt
        /// only in Prepare and Instance_ConfigSetReset.
        /// </summary>
        protected override void ConfigurationSettings_ConfigSetAdded(object sender, VehicleModuleType vehicleModuleType)
        {
            base.ConfigurationSettings_ConfigSetAdded(sender, vehicleModuleType);
            RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// The nullable module type is not read, so single-module and full resets both rebuild the
        /// whole list from ModuleVersions.
        /// </summary>
        protected void Instance_ConfigSetReset(object sender, VehicleModuleType? vehicleModuleType)
        {
            ConfigModuleCollection = new ObservableCollection<ConfigModuleSummary>(
                    AppState.ConfigModules.ModuleVersions.Select(x => new ConfigModuleSummary()
                    {
                        ModuleType = x.Key,
                        VersionData = new ConfigVersionData { VersionNumber = x.Value.VersionNumber }
                    })
                );
        }

        /// <summary>
        /// The int argument is not used; both properties read the vehicle state directly when
        /// re-raised.
        /// </summary>
        private void VehicleState_DriverPointsChanged(object sender, int e)
        {
            RaisePropertyChanged(() => ShowDriverPoints);
            RaisePropertyChanged(() => DriverPointsText);
        }

        public override void VehicleState_SwipeDetected(object sender, TouchScreenSwipeDirection direction)
        {
            // Keeps negative values in range. C#'s % keeps the dividend's sign, so -1 % 5 is -1,
            // then (-1 + 5) % 5 gives 4.
            static int Modulus(int x, int m) => (x % m + m) % m;
            int tabCount = System.Enum.GetNames(typeof(SettingsTabVisible)).Length;
            // With five enum values, phones cycle over 4 tabs (Information to Modules) and tablets
            // over all 5. On a phone, swiping left from Modules gives mod(4) = 0 (Information),
            // and swiping right from Information gives mod(-1) = 3 (Modules).
            int mod(int x) => GlobalState.IsPhone ? Modulus(x, tabCount - 1) : Modulus(x, tabCount);  // Skip Payments tab

            switch (direction)
            {
                case TouchScreenSwipeDirection.Left: _VisibleTab = (SettingsTabVisible)mod((int)_VisibleTab + 1); break;
                case TouchScreenSwipeDirection.Right: _VisibleTab = (SettingsTabVisible)mod((int)_VisibleTab - 1); break;
                default: break;
            }
            // The refresh runs even for directions that leave the tab unchanged.
            RaiseAllPropertiesChanged();
        }


        /// <summary>
        /// The diagnostics timer runs only while the user is admin and the soft meter is visible.
        /// When it is stopped, the diagnostics text keeps its last value.
        /// </summary>
        private void CheckDiagnosticsTimer()
        {
            if (IsAdmin && IsSoftMeterVisible)
                _MeterDiagnosticsTimer.Start();
            else
                _MeterDiagnosticsTimer.Stop();
        }

        public ICommand ClearJobHistoryCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // Deletes completed jobs with no admin check and no confirmation.
                    AppState.Jobs.DeleteCompletedJobs();
                });
            }
        }

        public ICommand TalkVersionCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    if (IsAdmin)
                    {
                        // Admin-only; non-admins get no response, and the PIN pad is not opened.
                        AppState.Devices.SpeakText($"{AppState.Language.Version} {AppState.NativeSystem.AppVersion}");

                        // Check for bootstrap.json file increments Version property, because this is how Driver App would normally update bootstrap.json File.
                        // Some deployments do not allow Driver App write permissions to file system, use this "Version" instead.
                        // Warning: False positive may result in Driver still downloading config from MidaFen rather than competitor, 
                        //          so they would eventually revert to MidaFen which could lead to extra cost.
                        AppState.MidaFenSettings.TryWriteBootstrapFile();
                    }
                });
            }
        }

        public ICommand NavigateChangelogCommand => new MvxAsyncCommand(async () =>
        {
            // Opens the changelog in the in-app browser page at a fixed address.
            await AppState.PageNav.NavigateAsync<BrowserViewModel, BrowserViewParameter>(new BrowserViewParameter("https://changelog.example/driverapp/apk/Changelog.html"));
        });

        public ICommand MobileSupervisorCommand => new MvxAsyncCommand(async () =>
        {
            await AppState.PageNav.NavigateAsync<MobileSupervisorViewModel>();
        });

        public ICommand ChangeDriverPINCommand => new MvxAsyncCommand(async () =>
        {
            await AppState.PageNav.NavigateAsync<ChangeDriverPINViewModel>();
        });

        public ICommand NavigateToPermissionsCommand => new MvxAsyncCommand(async () =>
        {
            await AppState.PageNav.NavigateAsync<PermissionsViewModel>();
        });

        #region MDMRemoteApp
        /// <summary>
        /// Needs both the remote-assistance settings flag and native support for the MDM remote
        /// app.
        /// </summary>
        public bool ShowMDMRemoteSupportButton => AppState.MidaFenSettings.EnableStartRemoteAssistanceButton && AppState.NativeSystem.SupportsMDMRemoteApp;
        public string MDMRemoteSupportButtonText => AppState.Language.Start_Remote_Assistance;

        public ICommand StartMDMRemoteAppCommand => new MvxCommand(() =>
        {
            AppState.NativeSystem.StartMDMRemoteApp();
        });
        #endregion MDMRemoteApp

        /// <summary>
        /// Only re-raises, because both voltage properties read AppState.Vehicle.Voltage on each
        /// get.
        /// </summary>
        private void RefreshVehicleVoltage()
        {
            RaisePropertyChanged(() => VehicleVoltageValueText);
            RaisePropertyChanged(() => ShowVehicleVoltage);
        }

        /// <summary>
        /// An option for the theme picker. Equality and hash use only Id, so two instances with the
        /// same Id but different descriptions compare equal.
        /// </summary>
        public class MapTheme
        {
            public int Id { get; private set; }
            public string Description { get; private set; }

            public MapTheme(int id, string description)
            {
                Id = id;
                Description = description;
            }

            public override bool Equals(object obj)
            {
                return obj is MapTheme o ? o.Id == Id : false;
            }

            public override int GetHashCode()
            {
                return Id.GetHashCode();
            }
        }

        /// <summary>
        /// Callback of the hysteresis timer; it re-enables the meter announcement toggle.
        /// </summary>
        private void EnableMeterAnnouncementsHysteresisTimeout() => AllowEnableMeterAnnouncements = true;
        /// <summary>
        /// Static, so it is shared by all instances and filled once by the constructor.
        /// </summary>
        private static readonly ObservableCollection<MapTheme> _MapThemes = new ObservableCollection<MapTheme>();
    }
}
