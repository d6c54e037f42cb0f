/*
 * Supplies the state and commands shared by full-screen pages: the plot/duty button, the
 * alarm-test button, job-bridge menu and tile entries, payment and terminal texts, and navigation
 * commands. Prepare records the concrete page type, subscribes to job, vehicle, location, comms,
 * configuration and device events, and computes the plot button; ViewDestroy detaches the same
 * handlers, so both lists must change together. Most handlers either rerun UpdatePlotButton or
 * raise all properties so bindings reread AppState. ViewAppeared can redirect to payment or
 * location-event pages, and delivered or failed packets update no-show and external-availability
 * state.
 */
using System.Drawing;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Messaging;
using MvvmCross.Commands;
using static TaxiTabletUniversal.Core.App;
using TaxiTabletUniversal.Core.Analytics.Enums;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Interfaces;
using TaxiTabletUniversal.Core.State;

namespace TaxiTabletUniversal.Core.ViewModels
{
    public abstract class BasePageViewModel : BaseViewModel
    {
        public bool IsEnterpriseApp => TaxiTabletUniversal.Shared.GlobalState.IsEnterpriseApp;
        public bool IsStoreApp => TaxiTabletUniversal.Shared.GlobalState.IsStoreApp;
        /// <summary>
        /// Virtual so derived pages can disable the alarm test button; the base always allows it.
        /// </summary>
        public virtual bool IsAlarmTestButtonEnabled => true;
        /// <summary>
        /// Hidden whenever the fleet runs in secondary network mode.
        /// </summary>
        public bool IsAlarmTestButtonVisible => !AppState.CityFleetSettings.IsSecondaryNetworkMode;
        public string AlarmTestButtonText
        {
            get
            {
                // A triggered test alarm takes precedence over merely being in test mode; both
                // labels append the remaining-seconds text.
                if (AppState.Vehicle.IsTestAlarmTriggered) return $"{AppState.Language.Test_alarm_detected}{AppState.Vehicle.AlarmTestSecondsRemainingText}";
                return AppState.Vehicle.IsInTestAlarmMode ? $"{AppState.Language.In_alarm_test_mode}{AppState.Vehicle.AlarmTestSecondsRemainingText}" : AppState.Language.Test_Alarm;
            }
        }
        public Color AlarmTestButtonColor
        {
            get
            {
                // Colour follows the same precedence as AlarmTestButtonText: critical when
                // triggered, major while in test mode, otherwise the standard overlay.
                if (AppState.Vehicle.IsTestAlarmTriggered) return Color_AlertCritical;
                return AppState.Vehicle.IsInTestAlarmMode ? Color_AlertMajor : Color_StandardOverlay;
            }
        }
        public string PaymentServiceErrorText => AppState.Devices.PaymentServiceErrorText;
        /// <summary>
        /// Error text that is only whitespace counts as no error.
        /// </summary>
        public bool HasPaymentServiceErrorText => !string.IsNullOrWhiteSpace(PaymentServiceErrorText);
        public string OpenBluetoothSettingsText => AppState.Language.Open_Bluetooth_Settings;
        public string DriverPortalText => AppState.Language.Driver_Portal;
        /// <summary>
        /// A fixed string, not taken from the language resources.
        /// </summary>
        public string PortalText => "Portal";
        public string AvailableTripsText => AppState.Language.Available_Trips;
        public string StatisticsText => AppState.Language.Statistics;
        public string BackText => AppState.Language.Back;
        public string NextText => AppState.Language.Next;
        public string PendingAccountOrCardPaymentText
        {
            get
            {
                // Returns an empty string when there is no current job.
                return AppState.Jobs.TryGetCurrentJob(out var job)
                    ? job.PendingAccountOrCardPaymentText
                    : "";
            }
        }

        public string PendingAccountOrCardPaymentLeftAlignedText
        {
            get
            {
                // Splits on line feeds and trims each line, so '  Paid by card \n  $12.00' becomes
                // 'Paid by card\n$12.00'. A carriage return before a line feed is trimmed away as
                // well.
                var lines = PendingAccountOrCardPaymentText.Split('\n');
                return string.Join('\n', lines.Select(line => line.Trim()));
            }
        }

        /// <summary>
        /// The backing fields start as the default button colour, white text and empty strings
        /// until Prepare calls UpdatePlotButton.
        /// </summary>
        private Color _PlotButtonColor = Color_DefaultButton;
        private Color _PlotButtonTextColor = Color_White;
        private string _PlotButtonText = "";
        private string _LongRunningTaskText = "";

        /// <summary>
        /// Holds the base type until Prepare sets it to the runtime type; ViewAppeared checks it
        /// against the pages permitted during payment.
        /// </summary>
        public Type ViewModelType { get; private set; } = typeof(BasePageViewModel);

        protected BasePageViewModel()
        {
            // The action repeats the internet, base and meter checks itself. A tap that arrives
            // after these conditions changed therefore returns without navigating, even if
            // CanExecute was not re-evaluated.
            JobBridgeCommand = new MvxCommand(() =>
            {
                if (!HasInternetConnection || !AppState.CommsUdp.IsConnectedToBase || AppState.Jobs.IsMeterOn) return;
                AppState.PageNav.NavigateAsync<JobBridgeViewModel>();
            }, () => CanExecuteJobBridgeCommand);
        }

        public bool IsExternalAvailabilityButtonVisible => AppState.Vehicle.IsExternalAvailabilityOptionEnabled;

        public string ExternalAvailabilityText => AppState.Language.Ext_System;

        public string LongRunningTaskText
        {
            get => _LongRunningTaskText;
            set
            {
                _LongRunningTaskText = value;
                RaisePropertyChanged(() => LongRunningTaskText);
                // Visibility is derived from this text being non-empty, so its change is announced
                // together with the text.
                RaisePropertyChanged(() => IsLongRunningTaskTextVisible);
            }
        }

        public bool IsLongRunningTaskTextVisible => !string.IsNullOrEmpty(LongRunningTaskText);

        public virtual bool IsPlotHidden
        {
            get
            {
                // The plot is hidden outright when configured so. Otherwise area-plot hiding
                // applies only when the vehicle is not at a rank, that is, when RankNumber is zero
                // or negative.
                if (AppState.ConfigModules.VehicleSettings.PlotSettings.IsPlotHidden) return true;

                return AppState.ConfigModules.VehicleSettings.PlotSettings.Is_Area_PlotHidden
                       && AppState.Location.Current.RankNumber <= 0;
            }
        }

        public Color PlotButtonColor
        {
            get => _PlotButtonColor;
            set
            {
                _PlotButtonColor = value;
                RaisePropertyChanged(() => PlotButtonColor);
            }
        }
        public Color PlotButtonTextColor
        {
            get => _PlotButtonTextColor;
            set
            {
                _PlotButtonTextColor = value;
                RaisePropertyChanged(() => PlotButtonTextColor);
            }
        }
        private bool _IsPlotButtonEnabled;
        public bool IsPlotButtonEnabled
        {
            get => _IsPlotButtonEnabled;
            set
            {
                _IsPlotButtonEnabled = value;
                RaisePropertyChanged(() => IsPlotButtonEnabled);
                // Enabling always sets the text colour to white and disabling sets it to mid grey,
                // so any other text colour must be assigned after this property.
                PlotButtonTextColor = _IsPlotButtonEnabled ? Color_White : Color_MidGrey;
            }
        }
        public string PlotButtonText
        {
            get => _PlotButtonText;
            set
            {
                _PlotButtonText = value;
                RaisePropertyChanged(() => PlotButtonText);
            }
        }

        public string PaymentTerminalSerialNumber
        {
            get
            {
                // The serial number read from a semi-integrated terminal wins. Otherwise the
                // stored number is shown as 'type: number', and the result is an empty string when
                // neither exists.
                var serialNumberFromTerminal = AppState.Devices.GetSemiIntegratedTerminalSerialNumber(true);
                if (!string.IsNullOrWhiteSpace(serialNumberFromTerminal)) return serialNumberFromTerminal;
                
                return !string.IsNullOrWhiteSpace(AppState.Storage.PaymentSerialNumber)
                    ? $"{AppState.Storage.PaymentSerialNumberType}: {AppState.Storage.PaymentSerialNumber}"
                    : "";
            }
        }

        /// <summary>
        /// Only the first connected job bridge supplies the labels. With no supported or connected
        /// bridge, both the menu and the tile fall back to the TripPin text.
        /// </summary>
        public string JobBridgeMenuText => AppState.Devices.IsJobBridgeSupported && AppState.Devices.ConnectedJobBridges.FirstOrDefault() is IJobBridge jobBridge
            ? jobBridge.MenuName
            : AppState.Language.TripPin;

        public string JobBridgeTileText => AppState.Devices.IsJobBridgeSupported && AppState.Devices.ConnectedJobBridges.FirstOrDefault() is IJobBridge jobBridge
            ? jobBridge.TileName
            : AppState.Language.TripPin;

        /// <summary>
        /// Menu and tile visibility also need the first bridge's own show flags and a meter that is
        /// not on.
        /// </summary>
        public bool IsJobBridgeMenuVisible => AppState.Devices.IsJobBridgeSupported && AppState.Devices.ConnectedJobBridges.FirstOrDefault() is IJobBridge jobBridge && jobBridge.IsShowInMenu && !AppState.Jobs.IsMeterOn;
        public bool IsJobBridgeTileVisible => AppState.Devices.IsJobBridgeSupported && AppState.Devices.ConnectedJobBridges.FirstOrDefault() is IJobBridge jobBridge && jobBridge.IsShowInTile && !AppState.Jobs.IsMeterOn;

        /// <summary>
        /// Serves as JobBridgeCommand's CanExecute, adding bridge support and the absence of a
        /// pending PIN-requested job to the checks that the action repeats.
        /// </summary>
        public bool CanExecuteJobBridgeCommand => AppState.Devices.IsJobBridgeSupported && HasInternetConnection && AppState.CommsUdp.IsConnectedToBase && !AppState.Vehicle.IsWaitingPinRequestedJob && !AppState.Jobs.IsMeterOn;

        /// <summary>
        /// Each read of these command properties builds a new command instance.
        /// </summary>
        public ICommand NavigateJobCommand => new MvxAsyncCommand(async () => await AppState.PageNav.NavigateAsync<JobViewModel>());
        public ICommand NavigatePlotCommand => new MvxAsyncCommand(async () => await AppState.PageNav.NavigateAsync<PlotViewModel>());
        public ICommand NavigateCoverCommand => new MvxAsyncCommand(async () => await AppState.PageNav.NavigateAsync<CoverViewModel, CoverViewDisplayType>(AppState.CityFleetSettings.DefaultCoverViewDisplay));
        public ICommand NavigateAdvanceBookingCommand => new MvxAsyncCommand(async () => await AppState.PageNav.NavigateAsync<CoverViewModel, CoverViewDisplayType>(CoverViewDisplayType.AdvanceBooking));
        public ICommand NavigateStatsCommand => new MvxAsyncCommand(async () => await AppState.PageNav.NavigateAsync<StatsViewModel>());
        public ICommand NavigateJobHistoryCommand => new MvxAsyncCommand(async () => await AppState.PageNav.NavigateAsync<JobHistoryViewModel>());
        public ICommand NavigateMessageHistoryCommand => new MvxAsyncCommand(async () => await AppState.PageNav.NavigateAsync<MessageHistoryViewModel>());
        public ICommand NavigateSettingsCommand => new MvxAsyncCommand(async () => await AppState.PageNav.NavigateAsync<SettingsViewModel>());
        public ICommand LaunchNavigationAppCommand => new MvxCommand(() => AppState.NativeSystem.LaunchNavigationApp());

        /// <summary>
        /// Branch order matters: location permission first, then offline mode, which only sends a
        /// ping, then a hidden plot toggling duty, then the off-duty-instead-of-replot setting, and
        /// only then an actual plot request.
        /// </summary>
        public virtual ICommand PlotCommand => new MvxAsyncCommand(async () =>
        {
            if (!await CheckLocationPermissionsAsync()) return;

            if (AppState.CommsUdp.IsInOfflineMode)
            {
                AppState.CommsUdp.SendPingRequest();
            }
            else if (IsPlotHidden)
            {
                // With the plot hidden, the button works as an on/off-duty toggle based on whether
                // GPS work is currently available, and each direction is reported to analytics.
                if (AppState.Vehicle.IsGpsWorkAvailable)
                {
                    AppState.Vehicle.ResetWorkAvailability(VehicleState.WorkResetType.ClearPlotAndGps, "manual off-duty request");
                    AppState.AppAnalytics.Report(AppAnalyticsEvent.GoOffDuty);
                }
                else
                {
                    AppState.Vehicle.TryGoGPSWorkAvailable("manual on-duty request 1");
                    AppState.AppAnalytics.Report(AppAnalyticsEvent.GoOnDuty);
                }
            }
            else if (AppState.ConfigModules.VehicleSettings.PlotSettings.IsShowOffDutyInsteadOfReplotOnAllScreens && AppState.Vehicle.IsGpsWorkAvailable)
            {
                GoOffDuty(DeplotType.DriverDeplot);
            }
            else
            {
                // try rank first, since that takes priority if both rank+area are plottable
                if (!await RequestPlotAsync(AppState.Location.Current.RankNumber))
                {
                    // Falls back to the area number only when the rank request returns false.
                    await RequestPlotAsync(AppState.Location.Current.AreaNumber);
                }
            }
        });

        public ICommand NavigateDriverPortalCommand
        {
            get
            {
                return new MvxAsyncCommand(async () =>
                {
                    // The body is a string of key=value pairs joined by '&', carrying the driver
                    // number, the PIN and the current culture name.
                    var postData = "DriverAppLogon=true" +
                               "&DriverNumber=" + AppState.Vehicle.DriverNumber +
                               "&Pin=" + AppState.Vehicle.DriverPIN +
                               "&Language=" + AppState.CurrentCulture.Name;
                    // The browser page receives the portal login URI, that body and the home URI
                    // as one parameter object.
                    var parameters = new BrowserViewParameter(AppState.CityFleetSettings.DriverPortalLoginUri, postData, AppState.CityFleetSettings.DriverPortalHomeUri);
                    await AppState.PageNav.NavigateAsync<BrowserViewModel, BrowserViewParameter>(parameters);
                });
            }
        }
        public ICommand ExternalAvailabilityCommand => new MvxAsyncCommand(async () => await AppState.PageNav.NavigateAsync<ExternalAvailabilityViewModel>());
        public ICommand JobBridgeCommand { get; init; }

        /// <summary>
        /// Sets the plot button's text, colour and enabled state, and the first matching branch
        /// wins. Offline mode, an external trip and missing plot privilege therefore override every
        /// plot-setting case below them.
        /// </summary>
        protected virtual void UpdatePlotButton()
        {
            if (AppState.CommsUdp.IsInOfflineMode)
            {
                PlotButtonText = AppState.Language.Offline_Mode_Plot_Not_Available;
                PlotButtonColor = Color_AlertMinor;
                IsPlotButtonEnabled = true;
                // Set after IsPlotButtonEnabled because that setter would otherwise leave the text
                // white.
                PlotButtonTextColor = Color_MidGrey;
            }
            else if (AppState.Jobs.IsOnExternalJob)
            {
                PlotButtonText = AppState.Language.Plot_Unavailable_on_External_Trip;
                PlotButtonColor = Color_StandardOverlay;
                IsPlotButtonEnabled = false;
            }
            else if (!AppState.Vehicle.IsGpsWorkAllowedForCurrentPlotPrivilege)
            {
                // Without privilege, the label still reads Go On Duty when the plot is hidden, but
                // the button is disabled.
                PlotButtonText = IsPlotHidden ? AppState.Language.Go_On_Duty : AppState.Language.Plot_Unavailable;
                PlotButtonColor = Color_StandardOverlay;
                IsPlotButtonEnabled = false;
            }
            else if (IsPlotHidden)
            {
                if (AppState.Vehicle.IsGpsWorkAvailable)
                {
                    PlotButtonText = AppState.Language.Go_Off_Duty;
                    PlotButtonColor = Color_AlertCritical;
                    IsPlotButtonEnabled = true;
                }
                else
                {
                    PlotButtonText = AppState.Language.Go_On_Duty;
                    PlotButtonColor = Color_Confirm;
                    IsPlotButtonEnabled = true;
                }
            }
            else if (AppState.Vehicle.IsDriverFixedPricePending)
            {
                // The text is not changed here, so the previous label stays while a driver fixed
                // price is pending.
                PlotButtonColor = Color_StandardOverlay;
                IsPlotButtonEnabled = false;
            }
            else if (AppState.Vehicle.IsGpsWorkAvailable || AppState.Vehicle.IsWideOfStandardPlot)
            {
                // Reached when GPS work is available or the vehicle is wide of its standard plot.
                // The off-duty setting turns the button into a Go Off Duty action.
                if (AppState.ConfigModules.VehicleSettings.PlotSettings.IsShowOffDutyInsteadOfReplotOnAllScreens)
                {
                    PlotButtonText = AppState.Language.Go_Off_Duty;
                    PlotButtonColor = Color_AlertCritical;
                    IsPlotButtonEnabled = true;
                }
                else if (TryDetermineCurrentPlotLocationNumberAndText(out int currentLocationNumber, out string currentLocationText, out AreaSetting areaSetting) &&
                    AppState.Vehicle.IsPlotPrivilegeForAreaAffirmative((short)currentLocationNumber))
                {
                    // Reached only when a rank or area with settings was found and the vehicle has
                    // plot privilege for it. An unplottable area disables the button with a
                    // message naming its number.
                    if (!areaSetting.IsPlottable)
                    {
                        PlotButtonText = string.Format(AppState.Language.Area_does_not_support_plotting, currentLocationNumber);
                        PlotButtonColor = Color_StandardOverlay;
                        IsPlotButtonEnabled = false;
                    }
                    else if (AppState.Vehicle.CurrentPlotPrivilege == PlotPrivilegeType.SoonToClearPlot
                             && AppState.Jobs.TryGetCurrentJob(out var currentJob) && currentJob.IsMeterStarted
                             && AppState.ConfigModules.TryGetAreaVector(AppState.Vehicle.SelectedAreaRankNumber,
                                out var selectedAreaVector))
                    {
                        (string Text, Color Color, bool Enabled) properties = selectedAreaVector.GetPlotButtonProperties();
                        // For a soon-to-clear plot with a started meter, the selected area vector
                        // supplies the label, colour and enabled state.
                        PlotButtonText = properties.Text;
                        PlotButtonColor = properties.Color;
                        IsPlotButtonEnabled = properties.Enabled;
                    }
                    else if (AppState.Vehicle.PlottedAreaRankNumber != currentLocationNumber)
                    {
                        // The current location differs from where the vehicle is plotted, so the
                        // button offers to plot here. For example, plotted at 5 and now at rank 12
                        // gives the Plot label followed by the rank text for 12.
                        PlotButtonText = $"{AppState.Language.Plot} {currentLocationText}";
                        PlotButtonColor = Color_Confirm;
                        IsPlotButtonEnabled = true;
                    }
                    else if (AppState.Vehicle.IsDriverPointPriorityPlotAvailable() && areaSetting.IsPriorityPlotAllowed)
                    {
                        // plotted in area so we only get given the option of rank priority if the driver has plenty of points
                        PlotButtonText = AppState.Language.Points_Plot + (TaxiTabletUniversal.Shared.GlobalState.IsPhone ? "\n" : " ") + currentLocationText;
                        // The points plot needs both enough driver points and an area that allows
                        // priority plotting.
                        PlotButtonColor = Color_Confirm;
                        IsPlotButtonEnabled = true;
                    }
                    else
                    {
                        // Already plotted at the current location with no priority option, so the
                        // button shows the location and stays disabled.
                        PlotButtonText = currentLocationText;
                        PlotButtonColor = Color_StandardOverlay;
                        IsPlotButtonEnabled = false;
                    }
                }
                else
                {
                    // No resolvable rank or area, or no plot privilege for it.
                    PlotButtonText = AppState.Language.On_Duty;
                    PlotButtonColor = Color_StandardOverlay;
                    IsPlotButtonEnabled = false;
                }
            }
            else
            {
                // Neither GPS work nor wide-of-plot applies, so the button offers to go on duty.
                PlotButtonText = AppState.Language.Go_On_Duty;
                PlotButtonColor = Color_Confirm;
                IsPlotButtonEnabled = true;
            }
        }

        public override void Prepare()
        {
            base.Prepare();
            // Any exception during setup is logged and swallowed. The subscriptions after the
            // failing one, the type capture and the first plot button update are then skipped.
            try
            {
                AppState.Jobs.PaymentStatusUpdated += JobState_PaymentStatusUpdated;
                AppState.Jobs.AccountCardSwipesUpdated += VehicleState_AccountCardSwipesUpdated;
                AppState.Jobs.JobHistoryChanged += JobState_JobHistoryChanged;
                AppState.Vehicle.TouchScreenSwipeEvent += VehicleState_SwipeDetected;
                AppState.Vehicle.RequestedPinJobChanged += VehicleState_RequestedPinJobChanged;
                AppState.Location.PhysicalAreaChanged += Location_PhysicalAreaChanged;
                AppState.CommsUdp.BaseConnectivityChanged += Comms_BaseConnectivityChanged;
                AppState.CommsUdp.CardSwipeErrorsUpdated += CommsUdp_CardSwipeErrorsUpdated;
                AppState.CommsUdp.PacketDelivered += Comms_PacketDelivered;
                AppState.CommsUdp.PacketFailed += Comms_PacketFailed;
                AppState.CommsUdp.ReplotAllowedChanged += CommsUdp_ReplotAllowedChanged;
                AppState.ConfigModules.ConfigSetAdded += ConfigurationSettings_ConfigSetAdded;
                AppState.Devices.DeviceConnectionStatusChanged += DeviceManager_DeviceConnectionStatusChanged;
                // Recorded after base.Prepare so ViewAppeared compares the derived page type, not
                // BasePageViewModel.
                ViewModelType = GetType();
                ShowMeterMenu = false;
                // Entering any page closes the meter menu and marks the navigation app as not
                // running.
                AppState.NativeSystem.IsNavigationAppRunning = false;
                // Computes the button once up front; after that, only event handlers recompute it.
                UpdatePlotButton();
            }
            catch (Exception exception)
            {
                Logger.LogException("Application", "Error on base page view model prepare function", exception);
            }
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
            // Must mirror the subscriptions in Prepare one for one; a handler left attached would
            // keep this page receiving events after it is destroyed.
            AppState.Jobs.PaymentStatusUpdated -= JobState_PaymentStatusUpdated;
            AppState.Jobs.AccountCardSwipesUpdated -= VehicleState_AccountCardSwipesUpdated;
            AppState.Jobs.JobHistoryChanged -= JobState_JobHistoryChanged;
            AppState.Vehicle.TouchScreenSwipeEvent -= VehicleState_SwipeDetected;
            AppState.Vehicle.RequestedPinJobChanged -= VehicleState_RequestedPinJobChanged;
            AppState.Location.PhysicalAreaChanged -= Location_PhysicalAreaChanged;
            AppState.CommsUdp.BaseConnectivityChanged -= Comms_BaseConnectivityChanged;
            AppState.CommsUdp.CardSwipeErrorsUpdated -= CommsUdp_CardSwipeErrorsUpdated;
            AppState.CommsUdp.PacketDelivered -= Comms_PacketDelivered;
            AppState.CommsUdp.PacketFailed -= Comms_PacketFailed;
            AppState.CommsUdp.ReplotAllowedChanged -= CommsUdp_ReplotAllowedChanged;
            AppState.ConfigModules.ConfigSetAdded -= ConfigurationSettings_ConfigSetAdded;
            AppState.Devices.DeviceConnectionStatusChanged -= DeviceManager_DeviceConnectionStatusChanged;
            ShowMeterMenu = false;
            // Asks any subscribed view to close the soft keyboard as the page goes away.
            InvokeSoftKeyboardCloseRequest();
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();

            if (AppState.Jobs.TryGetCurrentJob(out var job))
            {
                // A job in payment state without location-event messages forces a payment page,
                // unless this page type is in the permitted list. Price-on-completion is chosen
                // when the user may still change the price.
                if (job.IsInPaymentState && !job.HasLocationEventMessages && !_PermittedPagesOnPayment.Contains(ViewModelType))
                {
                    if (job.CanUserModifyPrice)
                    {
                        AppState.PageNav.NavigateAsync<PriceOnCompletionViewModel>();
                    }
                    else
                    {
                        AppState.PageNav.NavigateAsync<PaymentViewModel>();
                    }
                }
                else if (job.IsMeterRunning && job.TryGetCurrentAccessLocation(out JobLocation accessLocation) && accessLocation.IsProcessingPerform)
                {
                    // While the meter runs and the current access location is processing a perform
                    // step, the fare-collection page is opened. It is skipped when that page or
                    // the passenger-property page is already current, so it is not stacked again.
                    if(AppState.PageNav.CurrentViewModelType != typeof(LocationEventFareCollectionViewModel) && AppState.PageNav.CurrentViewModelType != typeof(LocationEventPassengerPropertySelectViewModel))
                        AppState.PageNav.NavigateAsync<LocationEventFareCollectionViewModel>();
                }
            }
        }

        public virtual void VehicleState_SwipeDetected(object sender, TouchScreenSwipeDirection direction)
        {
        }

        protected virtual void VehicleState_RequestedPinJobChanged(object sender, EventArgs e)
        {
            // A change to the PIN-requested job affects both the start meter button and the job
            // bridge command's CanExecute.
            RaisePropertyChanged(nameof(IsStartMeterButtonEnabled));
            ((MvxCommand)JobBridgeCommand).RaiseCanExecuteChanged();
        }

        public event EventHandler OnSoftKeyboardCloseRequest;

        /// <summary>Invokes the OnSoftKeyboardCloseRequest event, if anyone is subscribed. Must be called manually from ViewModel classes.</summary>
        public void InvokeSoftKeyboardCloseRequest()
        {
            // Does nothing when no view has subscribed.
            OnSoftKeyboardCloseRequest?.Invoke(this, new EventArgs());
        }

        protected override void VehicleState_OnDriverFixedPriceChanged(object sender, EventArgs e)
        {
            base.VehicleState_OnDriverFixedPriceChanged(sender, e);
            // A driver fixed price change can move the plot button into or out of its disabled
            // fixed-price state.
            UpdatePlotButton();
        }

        /// <summary>
        /// Called when Next/Done Button pressed via UI.
        /// This method is implemented in ViewModels to do anything that they wish to prepare
        /// for before the button is vanished.
        /// Needed by Windows to make sure that before Soft Keyboard is closed, default
        /// Focus is aware of it.
        /// </summary>
        public virtual void DoneButtonPressed()
        {
        }

        public virtual void ExternalAvailabilityStatusChanged() { }

        protected virtual void Comms_BaseConnectivityChanged(object sender, ConnectionStatus status)
        {
            UpdatePlotButton();
            // After the plot button is updated, every binding is refreshed and the job bridge
            // command re-evaluates CanExecute, which depends on the base connection.
            RaiseAllPropertiesChanged();
            ((MvxCommand)JobBridgeCommand).RaiseCanExecuteChanged();
        }

        private void CommsUdp_ReplotAllowedChanged(object sender, bool e)
        {
            UpdatePlotButton();
        }

        protected virtual void DeviceManager_DeviceConnectionStatusChanged(object sender, ConnectionSummary connectionSummary)
        {
            RaiseAllPropertiesChanged();
        }

        protected virtual void ConfigurationSettings_ConfigSetAdded(object sender, VehicleModuleType vehicleModuleType)
        {
            // Only vehicle settings config sets affect alarm button visibility; other module types
            // are ignored.
            if (vehicleModuleType == VehicleModuleType.VehicleSettings)
            {
                RaisePropertyChanged(() => IsAlarmButtonVisible);
            }
        }

        protected virtual void JobState_PaymentStatusUpdated(object sender, (JobState.PaymentStatusTypes Status, PaymentDetails VisiblePayment, string AdditionalInfo) e)
        {
            RaiseAllPropertiesChanged();
        }

        protected virtual void VehicleState_AccountCardSwipesUpdated(object sender, AccountPaymentDetails e)
        {
            RaiseAllPropertiesChanged();
        }

        protected virtual void JobState_JobHistoryChanged(object sender, EventArgs e)
        {
            RaiseAllPropertiesChanged();
        }

        protected virtual void Location_PhysicalAreaChanged(object sender, LocationData e)
        {
            UpdatePlotButton();
        }

        protected override void Location_GpsConnectivityChanged(object sender, bool isGpsValid)
        {
            base.Location_GpsConnectivityChanged(sender, isGpsValid);
            UpdatePlotButton();
        }

        protected override void VehicleState_VehicleStatusChanged(object sender, VehicleStatusFlag vehicleStatus)
        {
            base.VehicleState_VehicleStatusChanged(sender, vehicleStatus);
            UpdatePlotButton();
        }

        private void Comms_PacketDelivered(object sender, InboundPacket inboundPacket)
        {
            // Location events matter only for a current dispatched booking that has a current
            // access location.
            if (inboundPacket.MessageType == MessageType.LOCATION_EVENT && AppState.Jobs.TryGetCurrentJob(out JobData job) && job.IsDispatchedBooking
                && job.TryGetCurrentAccessLocation(out JobLocation accessLocation))
            {
                var locationEvent = new LocationEvent();
                locationEvent.Parse(inboundPacket.Payload);

                // Events for another job index, or for any leg other than the one after the access
                // location's leg, are ignored. For example, access leg 0 accepts only event leg 1.
                if (job.JobPacket.JobIndex != locationEvent.IndexNumber) return;
                if (accessLocation.JobLegIndex + 1 != locationEvent.LegIndex) return;

                // No-show and cancelled-at-door events mark the notification as delivered on that
                // location and persist the onboard jobs so the flag is stored.
                if (locationEvent.EventType is LocationEventType.NoShow or LocationEventType.CancelledAtDoor)
                {
                    accessLocation.IsNoJobNotificationDelivered = true;
                    AppState.Jobs.PersistOnboardJobs();
                }
            }
            else if (inboundPacket.MessageType == MessageType.EVENT_NOTIFICATION)
            {
                var e = new EventNotification();
                e.Parse(inboundPacket.Payload);

                if (e.NotificationEvent == EventNotification.EventType.ExternalAvailability)
                {
                    // All in-progress flags are cleared before the reported action is applied. An
                    // action outside the three handled cases leaves the availability and break
                    // flags as they were but still notifies.
                    AppState.Vehicle.ExternalSystem_IsLoggingOn = false;
                    AppState.Vehicle.ExternalSystem_IsLoggingOff = false;
                    AppState.Vehicle.ExternalSystem_IsRequestingBreak = false;

                    switch (e.NotificationAction)
                    {
                        case EventNotification.ActionType.Available:
                            AppState.Vehicle.ExternalSystem_IsAvailable = true;
                            AppState.Vehicle.ExternalSystem_IsOnBreak = false;
                            break;
                        case EventNotification.ActionType.Unavailable:
                            AppState.Vehicle.ExternalSystem_IsAvailable = false;
                            AppState.Vehicle.ExternalSystem_IsOnBreak = false;
                            break;
                        case EventNotification.ActionType.Break:
                            AppState.Vehicle.ExternalSystem_IsAvailable = false;
                            AppState.Vehicle.ExternalSystem_IsOnBreak = true;
                            break;
                    }

                    ExternalAvailabilityStatusChanged();
                }
            }
        }

        private void Comms_PacketFailed(object sender, InboundPacket inboundPacket)
        {
            if (inboundPacket.MessageType == MessageType.EVENT_NOTIFICATION)
            {
                var e = new EventNotification();
                e.Parse(inboundPacket.Payload);

                if (e.NotificationEvent == EventNotification.EventType.ExternalAvailability)
                {
                    // On a failed notification the in-progress flags are cleared without changing
                    // availability, and the driver is told to try again.
                    AppState.Vehicle.ExternalSystem_IsLoggingOn = false;
                    AppState.Vehicle.ExternalSystem_IsLoggingOff = false;
                    AppState.Vehicle.ExternalSystem_IsRequestingBreak = false;

                    ExternalAvailabilityStatusChanged();

                    AppState.Messages.EnqueueGenericMessage(AppState.Language.External_Availability_status_change_failednPlease_try_again_later);
                }
            }
            else if (inboundPacket.MessageType == MessageType.SET_DRIVER_DESTINATION_REQUEST)
            {
                // A failed driver destination request is handed to vehicle state to process.
                AppState.Vehicle.ProcessDriverDestinationRequestDeliveryFailure();
            }
        }

        protected virtual void CommsUdp_CardSwipeErrorsUpdated(object sender, string[] errors)
        {
            // All errors are shown joined into one comma-separated line in an immediate
            // notification.
            AppState.Messages.DisplayImmediateNotification(AppState.Language.Account_Validation_Failure, string.Join(", ", errors), -1, PriorityMessageType.Cross);
        }

        protected override void AppState_InternetConnectivityChanged(object sender, bool e)
        {
            // Internet state feeds CanExecuteJobBridgeCommand, so the command must re-evaluate.
            base.AppState_InternetConnectivityChanged(sender, e);
            ((MvxCommand)JobBridgeCommand).RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Resolves where the vehicle could plot. A positive rank number with area settings wins,
        /// otherwise a positive area number with settings is used; the text uses abbreviated labels
        /// on phones.
        /// </summary>
        internal static bool TryDetermineCurrentPlotLocationNumberAndText(out int number, out string text, out AreaSetting setting)
        {
            number = AppState.Location.Current.RankNumber;
            if (number > 0 && AppState.ConfigModules.AreaSettings.TryGetAreaSetting(number, out setting))
            {
                text = TaxiTabletUniversal.Shared.GlobalState.IsPhone
                    ? $"{AppState.Language.Rank_Abbr}{number}"
                    : $"{AppState.Language.Rank} {number}";
                return true;
            }

            number = AppState.Location.Current.AreaNumber;
            // For example, rank 0 and area 7 with settings gives number 7 and text made of the
            // Area label and 7, or the area abbreviation joined to 7 on a phone.
            if (number > 0 && AppState.ConfigModules.AreaSettings.TryGetAreaSetting(number, out setting))
            {
                text = TaxiTabletUniversal.Shared.GlobalState.IsPhone
                    ? $"{AppState.Language.Area_Abbr}{number}"
                    : $"{AppState.Language.Area} {number}";
                return true;
            }

            // On failure, number keeps the area number, text is empty and setting is a new default
            // AreaSetting, so every out value is assigned.
            text = "";
            setting = new AreaSetting();
            return false;
        }
    }
}
