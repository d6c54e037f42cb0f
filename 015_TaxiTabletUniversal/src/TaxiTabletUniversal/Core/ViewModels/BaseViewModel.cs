/*
 * Serves as the shared base for the tablet's screen view models. Its bindable properties read the
 * shared AppState each time they are read, so a view sees new values only after a change
 * notification. Prepare attaches handlers to AppState events and ViewDestroy detaches the same
 * ones; most handlers re-raise every property, and a few re-raise only the properties tied to
 * their event. Commands handle meter start and stop, plotting, log-off, multi-hire and mid-trip
 * payment. Many of them show a notification whose button callback does the real work, such as
 * StartMeter, TryPlot or a log-off, so that work happens later, when the driver presses the
 * button.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Messaging;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using static TaxiTabletUniversal.Core.ClientProtocol.Payload.MessagePacket;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Core.Analytics.Enums;
using TaxiTabletUniversal.Message;
using TaxiTabletUniversal.Shared;
using VehicleStatusFlag = TaxiTabletUniversal.Core.ClientProtocol.VehicleStatusFlag;
using Microsoft.Maui.ApplicationModel;

namespace TaxiTabletUniversal.Core.ViewModels
{
    /// <summary>
    /// Derived view models inherit every property and command below. Because the properties are
    /// computed and have no backing fields, they rely on the event handlers further down to tell
    /// the view when to re-read them.
    /// </summary>
    public abstract class BaseViewModel : MvxViewModel
    {
        /// <summary>
        /// Used as the category for log entries written by this class, as in the warning logged
        /// when an area vector is missing.
        /// </summary>
        protected const string EventName = "ViewModel";

        /// <summary>
        /// With default numbering the members run from 0 for Data to 8 for Alarm, so inserting a
        /// member in the middle shifts the value of every member after it.
        /// </summary>
        protected enum ConnectivityIconIndex
        {
            Data,
            Gps,
            Meter,
            Print,
            Card,
            Bluetooth,
            MobileData,
            Battery,
            Alarm
        }


        /// <summary>
        /// System.Drawing's three-argument FromArgb builds a fully opaque colour (alpha 255) from
        /// red, green and blue. The four-argument form puts alpha first.
        /// </summary>
        public static Color Color_StandardBackground = Color.FromArgb(38, 38, 41);
        public static Color Color_StandardOverlay = Color.FromArgb(55, 58, 66);
        public static Color Color_DefaultButton = Color.FromArgb(51, 51, 51);
        /// <summary>
        /// Same red, green and blue as Color_DefaultButton, but with alpha 100 out of 255, so the
        /// button shows partly see-through when disabled.
        /// </summary>
        public static Color Color_DefaultButtonDisabled = Color.FromArgb(51, 51, 51, 100);
        public static Color Color_BrandBlue = Color.FromArgb(76, 122, 193);
        public static Color Color_BrandDarkBlue = Color.FromArgb(59, 59, 71);
        public static Color Color_LightBlue = Color.FromArgb(173, 216, 230);
        public static Color Color_ForwardPlot = Color.FromArgb(01, 198, 205);
        public static Color Color_Confirm = Color.FromArgb(43, 173, 22);
        public static Color Color_AlertMinor = Color.FromArgb(255, 199, 0);
        public static Color Color_AlertMajor = Color.FromArgb(214, 110, 18);
        public static Color Color_AlertCritical = Color.FromArgb(237, 36, 36);
        public static Color Color_LightGrey = Color.FromArgb(172, 172, 172);
        public static Color Color_MidGrey = Color.FromArgb(136, 136, 136);
        public static Color Color_DarkGrey = Color.FromArgb(69, 72, 81);
        public static Color Color_White = Color.FromArgb(254, 254, 254);
        /// <summary>
        /// Color is a struct, so this copies the value of Color_Confirm during static
        /// initialisation. Assigning a new value to Color_Confirm later does not change this field.
        /// </summary>
        public static Color Color_PickUpMarker = Color_Confirm;
        public static Color Color_DropOffMarker = Color_BrandBlue;
        public static Color Color_CoverJobMarker = Color.FromArgb(01, 198, 205);
        public static Color Color_Black = Color.FromArgb(0, 0, 0);
        public static Color Color_MidGreyBlue = Color.FromArgb(60, 64, 73);
        /// <summary>
        /// Alpha 0 makes this fully transparent whatever the red, green and blue values are.
        /// </summary>
        public static Color Color_Transparent = Color.FromArgb(0, 0, 0, 0);
        public static Color Color_DarkGreen = Color.FromArgb(0, 109, 00);
        public static Color Color_Plottable = Color.FromArgb(255, 226, 140);
        /// <summary>
        /// Holds the same value as Color_Plottable. The two fields are separate, so changing one
        /// does not change the other.
        /// </summary>
        public static Color Color_LightYellow = Color.FromArgb(255, 226, 140); // plottable

        /// <summary>
        /// A set of view model types, checked by Type. The readonly modifier fixes only the
        /// reference; members can still be added to or removed from the set at run time.
        /// </summary>
        protected static readonly HashSet<Type> _PermittedPagesOnPayment = new HashSet<Type>()
        {
            typeof(PriceOnCompletionViewModel),
            typeof(PaymentViewModel),
            typeof(DevicesViewModel),
            typeof(AccountViewModel),
            typeof(CreditCardViewModel),
            typeof(PaymentVerificationViewModel),
            typeof(SignatureValidationViewModel),
            typeof(VoiceReferralViewModel),
            typeof(SignatureViewModel),
            typeof(PaymentMethodSelectionViewModel),
            typeof(PromotionViewModel),
            typeof(MessageViewModel),
            typeof(JobOfferViewModel),
            typeof(DispatchRingOfferViewModel),
            typeof(DispatchRingLostViewModel)
        };

        #region properties

        /// <summary>
        /// Each language string is read again on every get. A language switch therefore shows in
        /// the view only when a change notification is raised for these properties, for example
        /// through RaiseAllPropertiesChanged.
        /// </summary>
        public string CenterText => AppState.Language.Center;
        public string HomeText => AppState.Language.Home;
        public string CancelText => AppState.Language.Cancel;
        public string ConfirmText => AppState.Language.Confirm;
        public string CloseText => AppState.Language.Close;
        public string GoOnDutyText => AppState.Language.Go_On_Duty;
        public string GoOnHoldText => AppState.Language.Go_On_Hold;
        public string ClearText => AppState.Language.Clear;

        public bool IsAdmin => GlobalState.IsAdmin;

        public bool IsFakeGpsActive => AppState.Location.IsAdminFakeGPSLocationSelected;

        /// <summary>
        /// GetType returns the runtime subclass, so this is true for any instance of the concrete
        /// screen type that the navigator reports as current.
        /// </summary>
        public bool IsCurrentlyDislayedView => AppState.PageNav.CurrentViewModelType == GetType();


        public string CurrencySymbol => AppState.CurrentCulture.NumberFormat.CurrencySymbol;


        public string TestText => AppState.Language.TEST;
        /// <summary>
        /// Always false, so AppVersionText never adds the " TEST" suffix.
        /// </summary>
        public bool IsTestVersion => false;

        public bool IsLoggedOn => AppState.Vehicle.IsLoggedOn;

        public string AppVersion => AppState.NativeSystem.AppVersion;


        /// <summary>
        /// For a Version string "Version" and app version "2.3.1" this yields "Version 2.3.1".
        /// </summary>
        public string AppVersionText => AppState.Language.Version + " " + AppState.NativeSystem.AppVersion + (IsTestVersion ? " TEST" : "");

        public string AppVersionTextTerse => "v" + AppState.NativeSystem.AppVersion;

        public Color AppVersionBackgroundColor => AppState.NativeSystem.AppVersion.Count(c => c == '.') > 2 ? Color_AlertMajor : Color_Transparent;

        private bool _ShowMeterMenu;
        /// <summary>
        /// The setter raises the change notification even when the value does not change.
        /// SetProperty at the end of the class skips equal values, but it is not used here.
        /// </summary>
        public bool ShowMeterMenu
        {
            get => _ShowMeterMenu;
            set
            {
                _ShowMeterMenu = value;

                RaisePropertyChanged(() => ShowMeterMenu);
            }
        }

        public int CoverJobCount => AppState.Jobs.VisibleCoverJobCount;

        /// <summary>
        /// The checks run in order and the first match decides. A PIN-requested job or a suspended
        /// meter button disables the button. With a current job, the job's rules decide. With no
        /// job, a street hail is allowed unless secondary network mode is on or street hail is
        /// disabled.
        /// </summary>
        public bool IsStartMeterButtonEnabled
        {
            get
            {
                if (AppState.Vehicle.IsWaitingPinRequestedJob)
                    return false;

                if (AppState.Jobs.IsMeterButtonSuspended)
                    return false;

                if (AppState.Jobs.TryGetCurrentJob(out var job))
                {
                    // This job flag bypasses the BELBENIA arrival checks that follow, so such a
                    // job may start the meter before arrival.
                    if (job.JobPacket.AllowStartSoftmeterBeforeArrive) return true;
                    // A BELBENIA booking may start only after the first pickup is marked arrived, the
                    // current access location is leg 0, and its requested local arrival time has
                    // passed. If any of these fail, the button stays disabled.
                    if (job.IsBELBENIABooking) return job.FirstPickupLocation.IsArrived && job.TryGetCurrentAccessLocation(out var currentLocation) && currentLocation.JobLegIndex == 0 && currentLocation.RequestedArrivalTime_local < DateTime.Now;
                    return true;
                }

                // Reached only when there is no current job, so this decides whether a street-hail
                // meter start is allowed.
                return !AppState.CityFleetSettings.IsSecondaryNetworkMode && !AppState.CityFleetSettings.IsStreetHailDisabled;
            }
        }

        /// <summary>
        /// Unlike the start button, a BELBENIA current job always disables stopping from here.
        /// </summary>
        public bool IsStopMeterButtonEnabled => !AppState.Jobs.IsMeterButtonSuspended && !AppState.Jobs.CurrentJobIsBELBENIA;

        /// <summary>
        /// The soft alarm must be enabled in vehicle settings, and it is never offered in secondary
        /// network mode.
        /// </summary>
        public bool IsSoftAlarmSupported => AppState.ConfigModules.VehicleSettings.AlarmSettings.IsAlarmAvailable && !AppState.CityFleetSettings.IsSecondaryNetworkMode;

        /// <summary>
        /// The alarm button hides once the alarm shows as triggered; the bright or muted alarm icon
        /// is then shown instead.
        /// </summary>
        public bool IsAlarmButtonVisible => IsSoftAlarmSupported && ! AppState.Vehicle.ShowAlarmTriggered;

        /// <summary>
        /// This and IsMutedAlarmVisible both need a triggered alarm and differ only in the mute
        /// setting, so at most one of them is true at a time.
        /// </summary>
        public bool IsBrightAlarmVisible => AppState.Vehicle.ShowAlarmTriggered && ! AppState.CityFleetSettings.IsAlarmIconMuted;

        public bool IsMutedAlarmVisible => AppState.Vehicle.ShowAlarmTriggered && AppState.CityFleetSettings.IsAlarmIconMuted;

        public bool IsTestAlarmTriggered => AppState.Vehicle.IsTestAlarmTriggered;

        public bool IsLogoffPermitted => AppState.Vehicle.IsLogoffPermitted;

        public bool IsNoDispatchMode => AppState.CityFleetSettings.IsDispatchDisabled;
        public bool IsDispatchMode => !IsNoDispatchMode;

        /// <summary>
        /// The rank-plot check only matters when RankPlottedVehiclesCannotGoOnHold is set. Without
        /// that setting, rank-plotted vehicles can still see the on-hold button.
        /// </summary>
        public bool IsOnHoldButtonVisible =>
            AppState.ConfigModules.VehicleSettings.PlotSettings.IsOnHoldEnabled &&
            AppState.Vehicle.IsGpsWorkAvailable &&
            !AppState.Jobs.IsOnJob &&
            (!AppState.ConfigModules.VehicleSettings.PlotSettings.RankPlottedVehiclesCannotGoOnHold ||
             !AppState.Vehicle.IsRankPlotted);

        public string CarNumber => AppState.Vehicle.CarNumber;

        public string DriverNumber => AppState.Vehicle.DriverNumber.ToString();
        public bool IsLongRunningTaskExectuing => false;

        public bool IsManualCoverAllowed => AppState.Jobs.IsManualCoverAllowed;

        public string AdvanceBookingIconText => AppState.Language.AdvanceBooking_Abbreviation;

        public bool IsUnviewedCoverjobAvailable => AppState.Jobs.IsUnviewedCoverJobAvailable;
        public bool IsUnviewedAdvanceBookingAvailable => AppState.Jobs.IsUnviewedAdvanceBookingAvailable;

        public bool HasAdvanceBookings => AppState.Jobs.HasAdvanceBookings;

        /// <summary>
        /// Returns an empty string rather than "0" when there are no bookings, so the badge shows
        /// no text.
        /// </summary>
        public string AdvanceBookingCountText => AppState.Jobs.HasAdvanceBookings ? AppState.Jobs.AdvanceBookingsCount.ToString() : "";

        /// <summary>
        /// Likewise empty when manual cover is not allowed or the count is 0, for example 3 visible
        /// cover jobs with manual cover allowed gives "3".
        /// </summary>
        public string CoverJobCountText => IsManualCoverAllowed && CoverJobCount > 0 ? CoverJobCount.ToString() : "";

        public bool IsAdvanceBookingEnabled => AppState.Vehicle.IsAdvanceBookingEnabled;

        public bool IsLeftToRight => AppState.Vehicle.LeftToRightLayout;
        public bool IsRightToLeft => !AppState.Vehicle.LeftToRightLayout;

        /// <summary>
        /// 0xD6, 0x6E, 0x12 is 214, 110, 18, the same as Color_AlertMajor. The text is highlighted
        /// orange only while an advance booking is unviewed; otherwise it is white.
        /// </summary>
        public Color ABTextColor => IsUnviewedAdvanceBookingAvailable ? Color.FromArgb(0xD6, 0x6E, 0x12) : Color.FromArgb(0xFF, 0xFF, 0xFF);
        /// <summary>
        /// Both a positive count and an unviewed cover job are needed for the orange highlight; a
        /// count of 0 stays white.
        /// </summary>
        public Color CoverJobCountTextColor => CoverJobCount > 0 && IsUnviewedCoverjobAvailable ? Color.FromArgb(0xD6, 0x6E, 0x12) : Color.FromArgb(0xFF, 0xFF, 0xFF);

        /// <summary>
        /// The getter reads job state, but the setter writes three places: job state, the vehicle
        /// default and the audio device. All three must agree for the toggle to persist.
        /// </summary>
        public bool IsAudioOn
        {
            get => AppState.Jobs.IsAudioAssistanceEnabled;
            set
            {
                // Passenger announcements switched off in settings force the value to false. For
                // example, a request to turn audio on with announcements disabled stores false
                // everywhere.
                value &= AppState.ConfigModules.VehicleSettings.AudioSettings.ArePassengerAnnouncementsEnabled;

                // Do first to avoid any annoucement already in progress
                AppState.Devices.ShutUp();

                AppState.Jobs.IsAudioAssistanceEnabled = value;
                AppState.Vehicle.IsAudioAssistanceDefault = value;
                AppState.Devices.SetAudioEnabled(value);
                RaisePropertyChanged(() => IsAudioOn);
            }
        }

        public bool IsConnectedToBase => AppState.CommsUdp.IsConnectedToBase;
        public bool IsDisconnectedFromBase => !AppState.CommsUdp.IsConnectedToBase;

        public bool IsGpsValid => AppState.Location.IsGpsValid;
        public bool IsGpsInvalid => !AppState.Location.IsGpsValid;

        // WARNING: Possible critical location to 'Paid Out Of Tablet System' maintenance exclusion.
        // If more 'Paid Out Of Tablet System' (TSM/POTTS/TBA) are required in this ViewModel, create an in-code exclusion list.
        public bool IsMeterSupported => AppState.Devices.SupportedMeters.Any() || CanSoftMeterBeStarted;
        /// <summary>
        /// Returns false if the soft meter is disabled in settings, or if there is no current job
        /// and job state cannot start a soft meter, or if the current job's tariff forbids a
        /// soft-meter start. Otherwise the answer still comes from CanStartSoftMeter, so a job with
        /// an allowing tariff can still return false.
        /// </summary>
        public bool CanSoftMeterBeStarted
        {
            get
            {
                if (!AppState.ConfigModules.VehicleSettings.MeterSettings.IsSoftMeterEnabled ||
                    (!AppState.Jobs.TryGetCurrentJob(out var job) && !AppState.Jobs.CanStartSoftMeter) ||
                    (job != null && !job.JobPacket.SoftMeterTariff.IsSoftMeterStartAllowed)) return false;
                return AppState.Jobs.CanStartSoftMeter;
            }
        }
        /// <summary>
        /// With a current job the button stays visible until that job's meter starts. Without one
        /// it is hidden in secondary network mode, and when soft-meter use is limited to dispatched
        /// bookings. External jobs always hide it.
        /// </summary>
        public bool IsStartMeterButtonVisible => AppState.Devices.IsSoftMeterButtonSupported && !AppState.Jobs.IsOnExternalJob &&
            (AppState.Jobs.TryGetCurrentJob(out var job) ? !job.IsMeterStarted : !AppState.CityFleetSettings.IsSecondaryNetworkMode && !AppState.ConfigModules.VehicleSettings.MeterSettings.AllowSoftMeterUsageForDispatchedBookingsOnly);
        /// <summary>
        /// Shown while the current job's meter is on but the soft meter is not running, for example
        /// when the meter was started through a connected hardware meter.
        /// </summary>
        public bool IsStopMeterButtonVisible => AppState.Devices.IsSoftMeterButtonSupported && AppState.Jobs.IsMeterOnForCurrentJob && !AppState.SoftMeter.IsRunning;
        public string OnDutyText => AppState.Language.Go_On_Duty;
        /// <summary>
        /// Falls back to the Pick_Up label when no meter is supported or fare-calculator naming is
        /// on. MeterText uses the same rule.
        /// </summary>
        public string StartMeterText => IsMeterSupported && !AppState.CityFleetSettings.UseFareCalculatorNaming ? AppState.Language.Start_Meter : AppState.Language.Pick_Up;

        /// <summary>
        /// A shared-ride current job takes precedence and always gets the fixed "Drop Off
        /// Rideshare" text. Otherwise the meter and naming rule chooses between Meter_Off and
        /// Drop_Off.
        /// </summary>
        public string MeterOffText => (AppState.Jobs.TryGetCurrentJob(out var job) && job.IsSharedRide) ? "Drop Off Rideshare" : IsMeterSupported && !AppState.CityFleetSettings.UseFareCalculatorNaming ? AppState.Language.Meter_Off : AppState.Language.Drop_Off;
        public string MeterText => IsMeterSupported && !AppState.CityFleetSettings.UseFareCalculatorNaming ? AppState.Language.Meter : AppState.Language.Pick_Up;

        /// <summary>
        /// Besides the permission, a hardware meter must be supported, or the soft meter must be
        /// startable with its start button both enabled and visible.
        /// </summary>
        public bool IsDriverFixedPriceButtonVisible => AppState.Vehicle.IsDriverFixedPricePermittedNow && (AppState.Devices.SupportedMeters.Any() || (IsStartMeterButtonEnabled && IsStartMeterButtonVisible && AppState.Jobs.CanStartSoftMeter));
        public string DriverFixedPriceText => !AppState.Vehicle.IsDriverFixedPricePending ? AppState.Language.Set_Price : AppState.Language.Clear_Price;
        /// <summary>
        /// The include-everything message is chosen only when neither tolls nor levies are added to
        /// fixed-price fares; if either is added, the add-extras message is used.
        /// </summary>
        public string DriverFixedPriceNotes => !AppState.ConfigModules.VehicleSettings.MeterSettings.AddTollsToFixedPriceFares && !AppState.ConfigModules.VehicleSettings.MeterSettings.AddLeviesToFixedPriceFares
            ? AppState.Language.Fixed_Price_Set_Price_Include_All_Message
            : AppState.Language.Fixed_Price_Set_Price_Add_Extras_Message;

        /// <summary>
        /// Stays empty until a subclass starts UpdateTime, which fills it in.
        /// </summary>
        private string _CurrentTime = "";

        public string CurrentTime
        {
            get => _CurrentTime;
            set
            {
                _CurrentTime = value;
                RaisePropertyChanged(() => CurrentTime);
            }
        }
        /// <summary>
        /// Four labels: the time-on or time-off wording, switched to Resume or Stop under
        /// fare-calculator naming. The colour below is green while time is off and red while it
        /// runs.
        /// </summary>
        public string MeterTimeOffButtonText => AppState.SoftMeter.IsTimeOff ? (!AppState.CityFleetSettings.UseFareCalculatorNaming ? AppState.Language.Go_Time_On : AppState.Language.Resume) : (!AppState.CityFleetSettings.UseFareCalculatorNaming ? AppState.Language.Go_Time_Off : AppState.Language.Stop);
        public Color MeterTimeOffButtonColor => AppState.SoftMeter.IsTimeOff ? Color_Confirm : Color_AlertCritical;


        public bool IsSoftMeterVisible => AppState.SoftMeter.IsVisible;

        public bool IsSoftMeterHidden => AppState.SoftMeter.IsInvisible;

        public bool IsSoftMeterMinimized => AppState.SoftMeter.Visibility == SoftMeter.SoftMeterVisibility.Minimized;

        /// <summary>
        /// An empty string when there is no current job, so HasAccountDriverPickupInfo below is
        /// then false.
        /// </summary>
        public string AccountDriverPickupInfoText => AppState.Jobs.TryGetCurrentJob(out var currentJob) ? currentJob.AccountDriverPickupInfo : string.Empty;
        public bool HasAccountDriverPickupInfo => !string.IsNullOrEmpty(AccountDriverPickupInfoText);

        public string ChangePINText => AppState.Language.Change_PIN;

        public bool IsDriverEnquiryButtonVisible => AppState.Vehicle.IsLoggedOn && AppState.CityFleetSettings.IsDriverEnquiryServiceEnabled;

        public string SelectAreaText => AppState.Language.Select_Area;

        /// <summary>
        /// The meter must be started, and there must be no base-assigned account number and no RCCI
        /// on the job. The fleet-wide setting, the job's own support flag or a multi-hire trip then
        /// allows the payment.
        /// </summary>
        public bool IsMidTripPaymentButtonVisible =>
            AppState.Jobs.TryGetCurrentJob(out var currentJob) && currentJob.IsMeterStarted &&
            !currentJob.IsBaseAssignedAccountNumberPresent &&
            !currentJob.IsRcciPresent &&
            (AppState.CityFleetSettings.IsMidTripPaymentEnabledOnAllJobs || currentJob.IsMidTripPaymentSupported || currentJob.IsMultiHire);

        /// <summary>
        /// A null current tariff counts as multi-hire not being available, through the ?? false
        /// fallback.
        /// </summary>
        public bool IsStartMultiHireButtonVisible => AppState.Jobs.TryGetCurrentJob(out var job) && !job.IsMultiHire && !job.IsBaseAssignedAccountNumberPresent && ! job.IsFixedPrice && !job.IsRcciPresent && (AppState.SoftMeter.CurrentTariff?.IsMultiHireAvailable ?? false);

        public string StartMultiHireText => AppState.Language.Start_Multi_Hire;

        /// <summary>
        /// On a multi-hire job the same button is labelled as a multi-hire drop-off, and
        /// MidTripPaymentCommand takes its multi-hire branch.
        /// </summary>
        public string MidTripPaymentText => AppState.Jobs.TryGetCurrentJob(out var job) && job.IsMultiHire ? AppState.Language.Multi_Hire_Dropoff : AppState.Language.MidTripPayment;

        public bool HasInternetConnection => AppState.HasInternetConnection;

        #endregion

        protected BaseViewModel()
        {
        }

        /// <summary>
        /// Every handler attached here must be detached in ViewDestroy. While attached, the
        /// AppState publishers keep a reference to this view model, so it stays alive and keeps
        /// reacting after its view is gone. Calling Prepare twice without ViewDestroy attaches each
        /// handler twice, so each event then raises notifications twice.
        /// </summary>
        public override void Prepare()
        {
            base.Prepare();

            AppState.InternetConnectionChanged += AppState_InternetConnectivityChanged;

            AppState.Location.GpsConnectivityChanged += Location_GpsConnectivityChanged;
            AppState.Jobs.CurrentJobChanged += JobState_CurrentJobChanged;
            AppState.Jobs.OnboardJobStateChanged += JobState_OnboardJobStateChanged;
            AppState.Jobs.VisibleCoverJobsChanged += JobState_VisibleCoverJobsChanged;
            AppState.Jobs.AdvanceBookingsChanged += JobState_AdvanceBookingsChanged;
            AppState.Jobs.MeterButtonSuspended += JobState_MeterButtonSuspended;
            AppState.Vehicle.VehicleStatusChanged += VehicleState_VehicleStatusChanged;
            AppState.Vehicle.OnDriverFixedPriceChanged += VehicleState_OnDriverFixedPriceChanged;
            AppState.Vehicle.AlarmStatusChanged += Vehicle_AlarmStatusChanged;
            AppState.CityFleetSettings.AdminAuthenticationChanged += CityFleetSettings_AdminAuthenticationChanged;
            AppState.PageNav.AppVisibilityChanged += NavigationSingleton_AppVisibilityChanged;
        }

        /// <summary>
        /// Detaches exactly the handlers Prepare attached, one for one. A handler added to Prepare
        /// without a matching line here would keep firing for this view model after its view is
        /// destroyed.
        /// </summary>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);

            AppState.InternetConnectionChanged -= AppState_InternetConnectivityChanged;

            AppState.Location.GpsConnectivityChanged -= Location_GpsConnectivityChanged;
            AppState.Jobs.CurrentJobChanged -= JobState_CurrentJobChanged;
            AppState.Jobs.OnboardJobStateChanged -= JobState_OnboardJobStateChanged;
            AppState.Jobs.VisibleCoverJobsChanged -= JobState_VisibleCoverJobsChanged;
            AppState.Jobs.AdvanceBookingsChanged -= JobState_AdvanceBookingsChanged;
            AppState.Jobs.MeterButtonSuspended -= JobState_MeterButtonSuspended;
            AppState.Vehicle.VehicleStatusChanged -= VehicleState_VehicleStatusChanged;
            AppState.Vehicle.OnDriverFixedPriceChanged -= VehicleState_OnDriverFixedPriceChanged;
            AppState.Vehicle.AlarmStatusChanged -= Vehicle_AlarmStatusChanged;
            AppState.CityFleetSettings.AdminAuthenticationChanged -= CityFleetSettings_AdminAuthenticationChanged;
            AppState.PageNav.AppVisibilityChanged -= NavigationSingleton_AppVisibilityChanged;
        }

        /// <summary>
        /// The handlers are virtual so screens can react further. Overrides that skip the base call
        /// lose the full refresh that many computed properties depend on.
        /// </summary>
        protected virtual void CityFleetSettings_AdminAuthenticationChanged(object sender, bool isAdmin)
        {
            RaiseAllPropertiesChanged();
        }

        protected virtual void NavigationSingleton_AppVisibilityChanged(object sender, bool isAppVisible)
        {
            RaiseAllPropertiesChanged();
        }

        protected virtual void Location_GpsConnectivityChanged(object sender, bool isGpsValid)
        {
            RaiseAllPropertiesChanged();
        }

        protected virtual void VehicleState_VehicleStatusChanged(object sender, VehicleStatusFlag vehicleStatus)
        {
            RaiseAllPropertiesChanged();
        }

        protected virtual void VehicleState_OnDriverFixedPriceChanged(object sender, EventArgs e)
        {
            RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Private and not virtual, unlike the other handlers, so subclasses cannot extend the
        /// alarm refresh.
        /// </summary>
        private void Vehicle_AlarmStatusChanged(object sender, VehicleState.AlarmStatuses alarmStatuses)
        {
            RaiseAllPropertiesChanged();
        }

        protected virtual void JobState_CurrentJobChanged(object sender, JobState.JobChangeData jobChangeData)
        {
            RaiseAllPropertiesChanged();
        }

        protected virtual void JobState_OnboardJobStateChanged(object sender, EventArgs e)
        {
            RaiseAllPropertiesChanged();
        }

        /// <summary>
        /// Only the cover-job properties are refreshed here. A new property that depends on visible
        /// cover jobs must be added to this list, or the view will keep a stale value.
        /// </summary>
        protected virtual void JobState_VisibleCoverJobsChanged(object sender, CoverJobResponse[] visibleCoverJobs)
        {
            RaisePropertyChanged(() => CoverJobCount);
            RaisePropertyChanged(() => CoverJobCountText);
            RaisePropertyChanged(() => CoverJobCountTextColor);
            RaisePropertyChanged(() => IsManualCoverAllowed);
        }

        /// <summary>
        /// Refreshes only the advance-booking properties. A new property derived from bookings
        /// needs its own line here.
        /// </summary>
        protected virtual void JobState_AdvanceBookingsChanged(object sender, EventArgs e)
        {
            RaisePropertyChanged(() => IsUnviewedAdvanceBookingAvailable);
            RaisePropertyChanged(() => HasAdvanceBookings);
            RaisePropertyChanged(() => AdvanceBookingCountText);
            RaisePropertyChanged(() => ABTextColor);
        }


        /// <summary>
        /// A suspension changes only the two meter-button enabled states, so only those are
        /// refreshed.
        /// </summary>
        protected virtual void JobState_MeterButtonSuspended(object sender, bool isSuspended)
        {
            RaisePropertyChanged(() => IsStartMeterButtonEnabled);
            RaisePropertyChanged(() => IsStopMeterButtonEnabled);
        }

        /// <summary>
        /// The name is given as a string, so renaming HasInternetConnection would silently stop
        /// this notification; the lambda form used elsewhere avoids that.
        /// </summary>
        protected virtual void AppState_InternetConnectivityChanged(object sender, bool e)
        {
            this.RaisePropertyChanged("HasInternetConnection");
        }

        #region commands

        /// <summary>
        /// Every command property is expression-bodied, so each read creates a new command object.
        /// A binding keeps whichever instance it read.
        /// </summary>
        public ICommand EmptyClick => new MvxCommand(() => { Debug.WriteLine(" EMPTPY "); });

        /// <summary>
        /// An empty cancel action is passed, so cancelling the log-off prompt does nothing further.
        /// </summary>
        public ICommand LogoffCommand => new MvxCommand(() => { ShowLogoffOptions(() => { }); });

        public ICommand MapZoomInCommand => new MvxCommand(() => { MapProperties.MapZoomIn(this); });

        public ICommand MapZoomOutCommand => new MvxCommand(() => { MapProperties.MapZoomOut(this); });

        public ICommand MapLocateMeCommand => new MvxCommand(() => { MapProperties.MapLocateMe(this); });

        public ICommand MapLocateCityCenterCommand => new MvxCommand(() => { MapProperties.MapLocateCityCenter(this); });

        /// <summary>
        /// Clearing the fake location changes IsFakeGpsActive and any other location-based
        /// property, so everything is refreshed.
        /// </summary>
        public ICommand ClearAdminFakeGpsCommand => new MvxCommand(() =>
        {
            AppState.Location.ClearAdminFakeGPS();
            RaiseAllPropertiesChanged();
        });

        public ICommand NavigateHomeCommand => new MvxAsyncCommand(async () =>
        {
            await AppState.PageNav.GoHomeAsync();
        });

        public ICommand CloseCurrentViewCommand => new MvxAsyncCommand(async () =>
        {
            // Passes the concrete runtime type so the navigator closes this particular screen
            // type.
            await AppState.PageNav.CloseCurrentViewAsync(GetType());
        });

        public ICommand AlarmCommand => new MvxCommand(() =>
        {
            AppState.Vehicle.TriggerAlarm(false);
        });

        public ICommand ShowDevicesCommand => new MvxAsyncCommand(async () =>
        {
            await AppState.PageNav.NavigateAsync<DevicesViewModel>(false);//not modal
        });


        public ICommand AdminLogoffCommand => new MvxCommand(() =>
        {
            AppState.CityFleetSettings.LogOffAdmin();
        });

        public ICommand TurnAudioOnCommand => new MvxCommand(() =>
        {
            IsAudioOn = true;
        });


        public ICommand TurnAudioOffCommand => new MvxCommand(() =>
        {
            IsAudioOn = false;
        });


        /// <summary>
        /// The menu is closed first on every press. Starting needs the button enabled and no real
        /// alarm. The checks then run in order: a disconnection warning, a connected meter that
        /// cannot start from the app, a meter that can start from the app, and finally the
        /// current-job or street-hail rules. Each path that shows a dialog returns, and the meter
        /// starts only from the dialog's callback.
        /// </summary>
        public ICommand StartMeterCommand => new MvxCommand(() =>
        {
            ShowMeterMenu = false;
            if (IsStartMeterButtonEnabled && ! AppState.Vehicle.IsRealAlarmTriggered)
            {
                // A critical reason still lets the driver choose to start, but through a red
                // Start_Meter button. A non-critical reason only shows an acknowledgement, and the
                // meter stays off.
                if (AppState.Devices.IsSoftMeterStartProhibitedByDisconnection(out var criticalReason, out var title, out var message))
                {
                    if (criticalReason)
                    {
                        // Start meter if they wish, but warn of hard meter mismatch problem.
                        AppState.Messages.DisplayImmediateNotification(title, message, new MessageResponse[]
                            {
                                    new MessageResponse(AppState.Language.Cancel, Color_DefaultButton, () => { }),
                                    new MessageResponse(AppState.Language.Start_Meter, Color_AlertCritical, () =>
                                    {
                                        StartMeter();
                                    })
                            },
                            -1, null, PriorityMessageType.Bang);
                    }
                    else
                    {
                        // Existing code would lock up the meter on a cancel by pressing stop meter button.
                        // This is because there is a default on cancel hard meter action.
                        // Just show the message and drop out.
                        AppState.Messages.DisplayImmediateNotification(title, message, new MessageResponse[]
                            {
                                new MessageResponse(AppState.Language.Acknowledge, Color_AlertCritical, () => { })
                            },
                            -1, null, PriorityMessageType.Cross);
                    }
                    return;
                }
                // The property pattern IMeter { CanStartFromApp: true } matches only a non-null
                // IMeter whose flag is true. If every connected meter fails it, the driver must
                // confirm the on-screen start.
                if (AppState.Devices.IsMeterConnected)
                {
                    if (!AppState.Devices.ConnectedMeters.Any(x => x is IMeter { CanStartFromApp: true }))
                    {
                        AppState.Messages.DisplayImmediateNotification(AppState.Language.You_have_a_meter_connected,
                        AppState.Language.The_onscreen_meter_button_should_only_be_used_if_the_meter_is_malfunctioningnnDo_you_wish_to_continue,
                        new MessageResponse[]
                        {
                                        new MessageResponse(AppState.Language.Cancel, Color_DefaultButton, () => { }),
                                        new MessageResponse(AppState.Language.Start_Meter, Color_AlertCritical, () =>
                                            {
                                                StartMeter();
                                            })
                        });
                        return;
                    }
                }

                // Reached only when no meter is connected, or when at least one connected meter
                // can start from the app.
                if (AppState.Devices.ConnectedMeters.Any(x => x is IMeter { CanStartFromApp: true }))
                {
                    // && binds tighter than ||, so this reads (current job is fixed price) or
                    // (driver fixed price pending). A pending driver price therefore starts the
                    // meter even without a current job.
                    if (AppState.Jobs.TryGetCurrentJob(out var currentJob) && currentJob.IsFixedPrice || AppState.Vehicle.IsDriverFixedPricePending)
                    {
                        // sot will start meter -- no need to select tariff seeing as meter is already hired, which will start the meter
                        StartMeter();
                        return;
                    }
                    // Navigation is not awaited, so the command returns before the tariff page is
                    // shown. The tariff page is then responsible for any start.
                    AppState.PageNav.NavigateAsync<VellazoMeterTariffSelectionViewModel>(false);
                    return;
                }

                if (AppState.Jobs.TryGetCurrentJob(out var job))
                {
                    // PIN verification comes before the confirmation prompt. A job needing both
                    // goes to the verification page and is not asked for confirmation here.
                    if (job.JobPacket.VerifyPinBeforeMeterOn)
                    {
                        AppState.PageNav.NavigateAsync<PassengerVerificationViewModel>(false);
                        return;
                    }

                    if (job.JobPacket.ConfirmSoftmeterStart)
                    {
                        AppState.Messages.DisplayImmediateNotification(AppState.Language.Are_you_sure_you_want_to_start_the_meter,
                            "",
                            new MessageResponse[]
                            {
                            new MessageResponse(AppState.Language.Cancel, Color_DefaultButton, () => { }),
                            new MessageResponse(AppState.Language.Start_Meter, Color_Confirm, () => { StartMeter(); })
                            });
                        return;
                    }

                    StartMeter();
                }
                else
                {
                    // The street-hail confirmation is only offered while the logon session is
                    // valid. An expired session returns at the next check, with no message and no
                    // start.
                    if (AppState.CityFleetSettings.ConfirmSoftmeterStartOnHail
                        && !AppState.Vehicle.IsLogonSessionExpired)
                    {
                        AppState.Messages.DisplayImmediateNotification(AppState.Language.Are_you_sure_you_want_to_start_the_meter,
                            "",
                            new MessageResponse[]
                            {
                                new MessageResponse(AppState.Language.Cancel, Color_DefaultButton, () => { }),
                                new MessageResponse(AppState.Language.Start_Meter, Color_Confirm, () =>
                                {
                                    StartMeter();
                                })
                            });
                        return;
                    }

                    if (AppState.Vehicle.IsLogonSessionExpired)
                    {
                        return;
                    }

                    StartMeter();
                }
            }
        });

        /// <summary>
        /// Toll selection comes first. A connected meter that can start from the app is then reset
        /// to vacant directly. Any other connected meter needs confirmation. With no meter
        /// connected, the soft meter or the job's meter state is switched off.
        /// </summary>
        public ICommand StopMeterCommand => new MvxCommand(() =>
        {
            if (IsStopMeterButtonEnabled)
            {
                // When the toll page opens, stopping is left to its close callback,
                // ManualTollSelectionViewClosed, which runs this command again.
                if (ShowManualTollSelection())
                {
                    return;
                }

                if (AppState.Devices.IsMeterConnected)
                {
                    if (AppState.Devices.ConnectedMeters.Any(x => x is IMeter { CanStartFromApp: true })) //hard meter to be turned off, hard meter issue
                    {
                        AppState.Devices.MeterResetVacant();
                        return;
                    }
                }

                if (AppState.Devices.IsMeterConnected)
                {
                    AppState.Messages.DisplayImmediateNotification(AppState.Language.You_have_a_meter_connected,
                    AppState.Language.The_onscreen_Meter_Off_button_should_only_be_used_if_the_meter_is_malfunctioningnnDo_you_wish_to_continue,
                    new MessageResponse[]
                    {
                                        new MessageResponse(AppState.Language.Cancel, Color_DefaultButton, () => { }),
                                        new MessageResponse(AppState.Language.Meter_Off, Color_Confirm, () =>
                                            {
                                                // The job's meter state is set off before the device
                                                // is reset to vacant, and both happen only if the
                                                // driver confirms.
                                                AppState.Jobs.TrySetMeterOff();
                                                AppState.Devices.MeterResetVacant();
                                            })
                    });
                    return;
                }

                // A running soft meter stops with the job's meter and hands it its totals.
                if (AppState.SoftMeter.IsRunning)
                    AppState.SoftMeter.MeterOff();
                else
                    AppState.Jobs.TrySetMeterOff();
            }
        });

        /// <summary>
        /// Evaluated on each read. With meter support the button toggles the meter menu; otherwise
        /// it behaves exactly as StartMeterCommand, as a new instance.
        /// </summary>
        public ICommand PhoneStartMeterCommand => IsMeterSupported
            ? new MvxCommand(() => { ShowMeterMenu = !ShowMeterMenu; })
            : StartMeterCommand;

        /// <summary>
        /// Starts at MinValue so the first request always passes the 2-second check. The time is
        /// per instance, so different screens do not share the debounce.
        /// </summary>
        private DateTime _lastOnHoldRequest = DateTime.MinValue;
        private object _holdLock = new object();
        public ICommand HoldCommand => new MvxCommand(() =>
            {
                // The lock guards the read-compare-write of the timestamp, so two
                // near-simultaneous executions cannot both send.
                lock (_holdLock)
                {
                    // Drops repeat presses within 2 seconds. For example, presses at 0 s and 2.0 s
                    // each send a request, but a press at 1.5 s is ignored. UtcNow is not affected
                    // by time-zone or daylight-saving changes.
                    if ((DateTime.UtcNow - _lastOnHoldRequest).TotalSeconds >= 2)
                    { 
                        _lastOnHoldRequest = DateTime.UtcNow;
                        AppState.CommsUdp.SendOnHoldRequest(true);
                    }
                }
            }
        );
        /// <summary>
        /// Works as a toggle. With a price pending, the pending amount is reported to analytics
        /// before it is cancelled, so the report still carries the value. With none pending, it
        /// opens the price entry page.
        /// </summary>
        public ICommand DriverFixedPriceCommand => new MvxCommand(() =>
        {
            ShowMeterMenu = false;
            if (AppState.Vehicle.IsDriverFixedPricePending)
            {
                AppState.AppAnalytics.Report(AppAnalyticsEvent.ClearFixFare, AppState.Vehicle.PendingDriverFixedPrice);
                AppState.Vehicle.CancelPendingDriverFixedPrice();
                return;
            }
            AppState.PageNav.NavigateAsync<DriverFixedPriceViewModel>(false);
        });



        /// <summary>
        /// Ignored while on payment, and when manual cover is not allowed; the page opens in the
        /// fleet's default cover display.
        /// </summary>
        public ICommand GoToCoverScreenCommand => new MvxCommand(() =>
        {
            if (IsManualCoverAllowed && !AppState.Jobs.IsOnPayment)
            {
                AppState.PageNav.NavigateAsync<CoverViewModel, CoverViewDisplayType>(AppState.CityFleetSettings.DefaultCoverViewDisplay, false);
            }
        });

        public ICommand GoToAdvanceBookingScreenCommand => new MvxCommand(() =>
        {
            if (!AppState.Jobs.IsOnPayment)
            {
                AppState.PageNav.NavigateAsync<CoverViewModel, CoverViewDisplayType>(CoverViewDisplayType.AdvanceBooking, false);
            }
        });


        /// <summary>
        /// The soft meter is minimised before navigating, so the cover screen is not hidden behind
        /// a maximised meter.
        /// </summary>
        public ICommand MinimizeMeterAndGoToCoverScreenCommand => new MvxCommand(() =>
        {
            if (IsManualCoverAllowed && !AppState.Jobs.IsOnPayment)
            {
                AppState.SoftMeter.Visibility = SoftMeter.SoftMeterVisibility.Minimized;
                AppState.PageNav.NavigateAsync<CoverViewModel, CoverViewDisplayType>(AppState.CityFleetSettings.DefaultCoverViewDisplay, false);
            }
        });

        public ICommand MinimizeMeterAndGoToAdvanceBookingScreenCommand => new MvxCommand(() =>
        {
            if (!AppState.Jobs.IsOnPayment)
            {
                AppState.SoftMeter.Visibility = SoftMeter.SoftMeterVisibility.Minimized;
                AppState.PageNav.NavigateAsync<CoverViewModel, CoverViewDisplayType>(CoverViewDisplayType.AdvanceBooking, false);
            }
        });



        public ICommand DriverEnquiryCommand => new MvxCommand(() =>
        {
            AppState.PageNav.NavigateAsync<DriverEnquiryViewModel>(false);
        });

        /// <summary>
        /// The lambda captures currentJob at press time. If the current job changes before the
        /// driver confirms, the captured job is still the one marked multi-hire.
        /// </summary>
        public ICommand StartMultiHireCommand => new MvxCommand(() =>
        {
            if (AppState.Jobs.TryGetCurrentJob(out var currentJob))
            {
                AppState.Messages.DisplayImmediateNotification("Multi-Hire Trip", "Begin a multi-hire trip?",
                    new MessageResponse[]
                    {
                                        new MessageResponse(AppState.Language.Cancel, Color_DefaultButton, () => { }),
                                        new MessageResponse(AppState.Language.Start, Color_Confirm, () =>
                                        {
                                            currentJob.IsMultiHire = true;
                                            RaiseAllPropertiesChanged();
                                            var totalDistanceMeters = AppState.SoftMeter?.TotalDistance ?? 0; // 50.45m
                                            // The distance is divided by 1000 and formatted with
                                            // two decimals, so the analytics text states
                                            // kilometres.
                                            AppState.AppAnalytics.ReportInfo(AppAnalyticsEvent.MultiHire, $"Multi hire enabled after {totalDistanceMeters/1000:N2}km");
                                        })
                    });
            }
        });

        public ICommand MidTripPaymentCommand => new MvxCommand(() =>
        {
            if (AppState.Jobs.TryGetCurrentJob(out var currentJob))
            {
                // Time-off is set before any of the checks below. It is restored if the timeout
                // refuses the payment, but stays on when the TSS notice returns early.
                var wasTimeOff = AppState.SoftMeter.IsTimeOff;
                AppState.SoftMeter.IsTimeOff = true;

                // Multi-hire jobs skip the timeout and TSS checks and record a payment against the
                // distance travelled so far.
                if (currentJob.IsMultiHire)
                {
                    var totalDistanceMeters = AppState.SoftMeter?.TotalDistance ?? 0; // 50.45m
                    currentJob.AddMultiHirePayment(totalDistanceMeters);
                }
                else
                {
                    // Minutes since the meter went on. With a 30-minute timeout, a meter on for 31
                    // minutes is refused, and time-off goes back to its earlier value.
                    var time_duration = DateTime.Now.Subtract(currentJob.MeterOnDateTime).TotalMinutes;
                    // A timeout of 0 or less turns the limit off.
                    if (AppState.CityFleetSettings.MidTripPaymentTimeoutInMinutes > 0 &&
                        time_duration >= AppState.CityFleetSettings.MidTripPaymentTimeoutInMinutes)
                    {
                        AppState.Messages.DisplayImmediateNotification(AppState.CityFleetSettings.MidTripPaymentAlertTitle,
                            AppState.CityFleetSettings.MidTripPaymentAlertMessage,
                            [ new MessageResponse(AppState.Language.Acknowledge, Color_AlertCritical, () => { })], -1,
                            null, PriorityMessageType.Cross);
                        AppState.SoftMeter.IsTimeOff = wasTimeOff;
                        return;
                    }

                    // The notice is shown only when the flag is set and both its title and message
                    // are non-empty. The payment then waits for the acknowledge button and runs on
                    // the main thread, because the callback may come from elsewhere.
                    if (AppState.CityFleetSettings.IsNotAllowTssOnUpfrontDeposit &&
                        !string.IsNullOrEmpty(AppState.CityFleetSettings.MidTripPaymentNotAllowTssTitle) && !string.IsNullOrEmpty(AppState.CityFleetSettings.MidTripPaymentNotAllowTssMessage))
                    {
                        AppState.Messages.DisplayImmediateNotification(AppState.CityFleetSettings.MidTripPaymentNotAllowTssTitle,
                            AppState.CityFleetSettings.MidTripPaymentNotAllowTssMessage,
                            [ new MessageResponse(AppState.Language.Acknowledge, Color_AlertMajor, () =>
                            {
                                MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    currentJob.AddMidTripPayment();
                                    AppState.Jobs.ShowPaymentViewForCurrentJob();
                                });
                            })], -1,
                            null, PriorityMessageType.Bang);
                        return;
                    }

                    currentJob.AddMidTripPayment();
                }

                // Reached by the multi-hire path and by the plain mid-trip path once the payment
                // has been added.
                AppState.Jobs.ShowPaymentViewForCurrentJob();
            }
        });

        #endregion


        /// <summary>
        /// Shows HH:mm, then waits until the next whole minute. At 10:15:42 the delay is (60 - 42)
        /// * 1000 = 18000 ms, so the label updates at about 10:16:00. The loop never stops, and
        /// each extra call starts another loop that sets the same property.
        /// </summary>
        protected async void UpdateTime()
        {
            var time = DateTime.Now;
            CurrentTime = time.ToString("HH:mm");
            await Task.Delay((60 - time.Second) * 1000);
            UpdateTime();
        }


        /// <summary>
        /// Returns true only when the meter was switched on here. It returns false when a
        /// fixed-price matrix or tariff selection page was opened instead, so callers cannot treat
        /// false as a refusal.
        /// </summary>
        protected bool StartMeter()
        {
            var result = false;
            if (AppState.Jobs.CanStartSoftMeter)
            {
                // A pending fixed-price job starts the soft meter directly, skipping matrix and
                // tariff selection.
                if (AppState.Jobs.IsFixedPriceJobPending)
                {
                    AppState.SoftMeter.MeterOn();
                    result = true;
                }
                else
                {
                    // An active fixed-price matrix sends any fare that is not already fixed price,
                    // including a street hail with no job, to the matrix page.
                    if (AppState.CityFleetSettings.FixedPriceMatrix.IsActive && (!AppState.Jobs.TryGetCurrentJob(out var currentJob) || !currentJob.IsFixedPrice))
                    {
                        AppState.PageNav.NavigateAsync<FixedPriceMatrixViewModel>(false);
                    }
                    else
                    {
                        // Manual tariff selection needs at least one tariff. It is required either
                        // for all fares or for a BELBENIA booking whose first pickup has not yet been
                        // reached.
                        if (AppState.SoftMeter.AvailableTariffs.Any() && (AppState.ConfigModules.VehicleSettings.MeterSettings.EnableSoftMeterManualTariffSelectionForAllFares ||
                            AppState.Jobs.TryGetCurrentJob(out currentJob) && currentJob.IsBELBENIABooking && !currentJob.FirstPickupLocation.IsArrived))
                        {
                            AppState.PageNav.NavigateAsync<SoftMeterTariffSelectionViewModel>(false);
                        }
                        else
                        {
                            AppState.SoftMeter.MeterOn();
                            result = true;
                        }
                    }
                }
            }
            else
            {
                // When job state cannot start a soft meter, the hardware meter is set to hired and
                // the job is marked meter-on with an in-app start type.
                AppState.Devices.MeterSetHired();
                AppState.Jobs.SetMeterOn(MeterStartType.InApp, 0, false, null, false);
                result = true;
            }

            return result;
        }

        /// <summary>
        /// The local functions wrap each log-off path. On Android, when end-of-shift forms exist,
        /// the wrapper opens the forms wizard and hands it the final action to run later. Otherwise
        /// the action runs at once.
        /// </summary>
        protected void ShowLogoffOptions(Action CancelAction)
        {
            void LogoutAction()
            {
                // The log-off call is not awaited, so the button callback returns before log-off
                // completes.
                AppState.Vehicle.TryInitiateLogOffAsync(VehicleState.LogoffReason.StandardLogoff);
            }

            void Logout()
            {
                if (GlobalState.IsAndroid && FormsWizardViewModel.HasAnyFormsToShow(FormUsageType.EndOfShift))
                {
                    FormsWizardViewModel.FormUsage = FormUsageType.EndOfShift;
                    AppState.PageNav.NavigateAsync<FormsWizardViewModel, FormWizardParameter>(new FormWizardParameter(LogoutAction));
                }
                else
                {
                    LogoutAction();
                }
            }

            void printEndOfShiftAndLogoutAction()
            {
                // The shift report is printed before log-off starts.
                AppState.Devices.PrintShiftReport(AppState.Vehicle.EndOfShiftReportType);
                AppState.Vehicle.TryInitiateLogOffAsync(VehicleState.LogoffReason.StandardLogoff);
            }
            void printEndOfShiftAndLogout()
            {
                if (GlobalState.IsAndroid && FormsWizardViewModel.HasAnyFormsToShow(FormUsageType.EndOfShift))
                {
                    FormsWizardViewModel.FormUsage = FormUsageType.EndOfShift;
                    AppState.PageNav.NavigateAsync<FormsWizardViewModel, FormWizardParameter>(new FormWizardParameter(printEndOfShiftAndLogoutAction));
                }
                else
                {
                    printEndOfShiftAndLogoutAction();
                }
            }


            // The print options appear only with a connected printer, the end-of-shift report
            // allowed, no meter supplying end-of-shift details and a non-blank layout. If
            // PrintJobSummaryUponLogoff is set, Log Off itself prints. Otherwise the driver
            // chooses between printing and plain log-off. Without print support, Cancel runs an
            // empty action instead of CancelAction.
            var messages = AppState.Devices.IsPrinterConnected
                           && AppState.Vehicle.IsEndOfShiftReportNotDefinedOrEnabled
                           && !AppState.Devices.Supports(MeterSupport.EndOfShiftDetails)
                           && !string.IsNullOrWhiteSpace(AppState.CityFleetSettings.EndOfShiftReportLayoutXml)
                               ? AppState.ConfigModules.VehicleSettings.JobSettings.PrintJobSummaryUponLogoff ?
                                   new MessageResponse[]
                                   {
                                new MessageResponse(AppState.Language.Cancel, Color_DefaultButton, CancelAction),
                                new MessageResponse(AppState.Language.Log_Off, Color_AlertCritical, printEndOfShiftAndLogout),
                                   } :
                                   new MessageResponse[]
                                   {
                                new MessageResponse(AppState.Language.Cancel, Color_DefaultButton, CancelAction),
                                new MessageResponse(AppState.Language.Print_Summary_Report, Color_AlertMajor, printEndOfShiftAndLogout),
                                new MessageResponse(AppState.Language.Log_Off, Color_AlertCritical, Logout)
                                   }
                               : new MessageResponse[]
                               {
                                new MessageResponse(AppState.Language.Cancel, Color_DefaultButton, () => { }),
                                new MessageResponse(AppState.Language.Log_Off, Color_AlertCritical, Logout)
                               };

            // Pending receipt uploads or recipients add a warning body. Otherwise the dialog body
            // is empty.
            var message = AppState.Jobs.IsAwaitingDigitalReceiptUpload ||
                          AppState.Jobs.IsAwaitingDigitalReceiptRecipients
                ? "WARNING: Some Digital Receipts have not yet been uploaded. Do you wish to continue?"
                : "";

            AppState.Messages.DisplayImmediateNotification(AppState.Language.Do_you_want_to_log_off, message, messages);
        }

        protected void GoOffDuty(TaxiTabletUniversal.Core.ClientProtocol.DeplotType deplotType)
        {
            // A deplot request is sent only when plotted, but work availability is reset and
            // analytics reported in every case.
            if (AppState.Vehicle.IsPlotted)
            {
                AppState.CommsUdp.SendDeplotRequest(deplotType);
            }

            AppState.Vehicle.ResetWorkAvailability(VehicleState.WorkResetType.ClearPlotAndGps, $"GoOffDuty: deplotType = {deplotType}");
            AppState.AppAnalytics.Report(AppAnalyticsEvent.GoOffDuty);
        }

        /// <summary>
        /// Check if the app has foreground only location permissions. If not, show dialog to request foreground location permissions
        /// </summary>
        /// <param name="message"></param>
        /// <returns>return true if have app has foreground only location permissions</returns>
        protected async Task<bool> CheckForegroundLocationPermissionAsync(string message)
        {
            // The permission is read again after the request, so a denied or dismissed prompt
            // returns false.
            if (!AppState.Permissions.ForegroundLocation.IsGranted)
            {
                await AppState.Permissions.ForegroundLocation.TryRequestPermissionAsync(
                    "Location Permissions Required",
                    message);
            }
            return AppState.Permissions.ForegroundLocation.IsGranted;
        }

        /// <summary>
        /// Check if the app has background location permissions. If not, show dialog to request background location permissions
        /// </summary>
        /// <returns>return true if have app has background location permissions</returns>
        protected async Task<bool> CheckLocationPermissionsAsync()
        {
            //If app can't get at least foreground location, don't ask for background location permission
            if (!AppState.Permissions.ForegroundLocation.IsGranted)
            {
                await AppState.Permissions.ForegroundLocation.TryRequestPermissionAsync(
                    "Location Permissions Required",
                    "Please grant location access to plot");
            }
            // Background access is only requested once foreground access is held. Holding only
            // foreground access still returns false, because the result reflects background access
            // alone.
            if (AppState.Permissions.ForegroundLocation.IsGranted &&
                !AppState.Permissions.BackgroundLocation.IsGranted)
            {
                await AppState.Permissions.BackgroundLocation.TryRequestPermissionAsync(
                    "Background Location Permissions Required",
                    "Please grant background location access to plot");
            }
            return AppState.Permissions.BackgroundLocation.IsGranted;
        }

        /// <summary>
        /// Returns true when a plot was sent or a confirmation dialog was shown. A dialog the
        /// driver later cancels still counts as true, so true does not mean the vehicle is plotted.
        /// </summary>
        protected async Task<bool> RequestPlotAsync(short selectedAreaNumber)
        {
            if (!await CheckLocationPermissionsAsync())
                return false;
            
            // GPS work availability is attempted before the area checks, so it happens even when
            // the plot request itself is then refused.
            if (AppState.Vehicle.IsGpsWorkAllowedForCurrentPlotPrivilege)
                AppState.Vehicle.TryGoGPSWorkAvailable("");
                    
            bool success;
            string zonesProhibitedText = string.Empty;
            // Through short-circuiting, IsPlotProhibitedForArea runs only if the privilege and
            // area checks pass. Otherwise zonesProhibitedText stays empty and no reason is shown
            // below.
            if (AppState.Vehicle.IsPlotPrivilegeForAreaAffirmative(selectedAreaNumber) && AppState.ConfigModules.AreaSettings.TryGetAreaSetting(selectedAreaNumber, out var areaSetting) && areaSetting.IsPlottable && !AppState.Vehicle.IsPlotProhibitedForArea(selectedAreaNumber, out zonesProhibitedText))
            {
                // With no current plot, the vehicle plots directly and TryPlot's result is
                // returned, with no dialog.
                if (AppState.Vehicle.TryGetCurrentPlot(out var plotDataCurrent))
                {
                    string currentPlot = plotDataCurrent.AreaRankNumberText;
                    string selectedPlot = areaSetting.AreaRankNumberText;
                    // A soon-to-clear plot always gets a plain confirmation, with no priority
                    // option, whatever the target area.
                    if (AppState.Vehicle.CurrentPlotPrivilege == PlotPrivilegeType.SoonToClearPlot)
                    {
                        string message = string.Format(AppState.Language.Changing_Soon_To_Clear_Plotting, selectedPlot, currentPlot);
                        ShowPlotMessage(message, false);
                        success = true;
                    }
                    else
                    {
                        if (selectedAreaNumber == plotDataCurrent.AreaRankNumber) //same rank
                        {
                            // Priority is offered first on a same-rank request. If unavailable, a
                            // re-plot is sent only when comms currently allow it; otherwise the
                            // request fails.
                            if (areaSetting.IsPriorityPlotAllowed && AppState.Vehicle.IsDriverPointPriorityPlotAvailable())
                            {
                                // Prioritize plot offers the driver the option to plot with priority if they have enough points (must exceed the threshold)
                                ShowPlotMessage(string.Format(AppState.Language.Use_Driver_Points_For_Plot, AppState.Vehicle.DriverPoints), true);
                                success = true;
                            }
                            else if (AppState.CommsUdp.IsRePlotPresentlyAllowed)
                            {
                                AppState.Vehicle.TryPlot(selectedAreaNumber);
                                success = true;
                            }
                            else
                            {
                                success = false; // re-plot hotkey but in wrong rank
                            }
                        }
                        else
                        {
                            // Within plotting distance, the change-of-area dialog may include a
                            // priority option. Beyond it, only a non-rank area or an unrestricted
                            // forward-plot privilege is allowed, and the message warns that the
                            // current plot is lost.
                            if (AppState.ConfigModules.IsAreaWithinPlottingDistance(selectedAreaNumber, AppState.Location.Current.MifXY))
                            {
                                string message = string.Format(AppState.Language.Plotting_will_give_your, selectedPlot, currentPlot);
                                bool priorityPlotAvailable = areaSetting.IsPriorityPlotAllowed && AppState.Vehicle.IsDriverPointPriorityPlotAvailable();
                                ShowPlotMessage(message, priorityPlotAvailable);
                                success = true;
                            }
                            else if (!areaSetting.IsRank || AppState.Vehicle.CurrentPlotPrivilege == PlotPrivilegeType.UnrestrictedForwardPlot)
                            {
                                //cancel rank plotted vehicle, but moving driver can forward plot
                                string message = string.Format(AppState.Language.Forward_plotting_into, selectedPlot) + Environment.NewLine + Environment.NewLine +string.Format(AppState.Language.Warning_If_you_continue_you_will_lose_your_current_plot, currentPlot);
                                ShowPlotMessage(message, false);
                                success = true;
                            }
                            else
                            {
                                // A rank out of range without unrestricted privilege is refused
                                // with a queued message rather than a dialog.
                                AppState.Messages.EnqueueGenericMessage(AppState.Language.Cannot_Forward_Plot_Into_A_Rank);
                                success = false;
                            }
                        }
                    }
                }
                else
                {
                    success = AppState.Vehicle.TryPlot(selectedAreaNumber);
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(zonesProhibitedText))
                {
                    AppState.Messages.EnqueueGenericMessage(zonesProhibitedText);
                }
                success = false;
            }

            return success;

            // A local function placed after the return. It captures selectedAreaNumber, so every
            // button plots the area that was requested.
            void ShowPlotMessage(string message, bool priorityPlotAvailable)
            {
                if (AppState.ConfigModules.AreaManager.TryGetAreaVector(selectedAreaNumber, out var areaVector))
                {
                    var (title, color, _) = areaVector.GetPlotButtonProperties();

                    // Cancel and the plain plot button always come first; the priority button,
                    // when available, is added third.
                    List<MessageResponse> plotMessages = new(2)
                    {
                        new MessageResponse(AppState.Language.Cancel, Color_DefaultButton, () => { }),
                        new MessageResponse(title, color, () => AppState.Vehicle.TryPlot(selectedAreaNumber))
                    };

                    if (priorityPlotAvailable)
                        plotMessages.Add(new MessageResponse($"{title}\n{AppState.Language.With_Priority}", Color_AlertMajor, () => AppState.Vehicle.TryPlot(selectedAreaNumber, priorityPlot: true)));


                    // The setting skips the dialog and plots at once, but only when no priority
                    // option exists, so a priority choice is still offered to the driver.
                    if (AppState.ConfigModules.VehicleSettings.PlotSettings.IsDoNotDisplayChangeOfAreaMessages && !priorityPlotAvailable)
                    {
                        AppState.Vehicle.TryPlot(selectedAreaNumber);
                        return;
                    }

                    AppState.Messages.DisplayImmediateNotification($"{title}?", message, plotMessages.ToArray());
                }
                else
                {
                    // A missing area vector is only logged; no dialog or plot follows, and the
                    // caller's success value is set independently of this outcome.
                    Logger.LogWarning(EventName, $"AreaVector not found for area {selectedAreaNumber}");
                }
            }
        }

        /// <summary>
        /// Returns true when the toll page was opened, which tells StopMeterCommand to leave
        /// stopping to the page's close callback. The visible flag is set before navigating, so a
        /// second stop press while the page is open skips this branch.
        /// </summary>
        protected bool ShowManualTollSelection()
        {
            // Step 2: select tolls
            if (AppState.IsIvtVehicle && AppState.SoftMeter.IsAllowManualAddMissingToll &&
                !AppState.SoftMeter.IsTollSelectionVisible)
            {
                // On a phone, a maximised meter is minimised so the toll page is not covered.
                if (GlobalState.IsPhone && AppState.SoftMeter.Visibility == SoftMeter.SoftMeterVisibility.Maximized)
                {
                    AppState.SoftMeter.Visibility = SoftMeter.SoftMeterVisibility.Minimized;
                }

                AppState.SoftMeter.IsTollSelectionVisible = true;
                AppState.PageNav.NavigateAsync<TollSelectionViewModel,
                    TollSelectionViewParameter>(
                    new TollSelectionViewParameter(ManualTollSelectionViewClosed), false);
                return true;
            }

            return false;
        }

        protected virtual void ManualTollSelectionViewClosed()
        {
            // The order matters: the stop re-runs while IsTollSelectionVisible is still true, so
            // ShowManualTollSelection returns false and the meter actually stops. Clearing the
            // flag first would reopen the toll page instead.
            StopMeterCommand.Execute(null);
            AppState.SoftMeter.IsTollSelectionVisible = false;
        }

        public TService GetService<TService>() where TService : class
        {
            // Resolves from the MvvmCross IoC container, so the service must be registered before
            // this is called.
            return Mvx.IoCProvider.Resolve<TService>();
        }

        /// <summary>
        /// Equal values cause no notification; reference types are compared with their Equals. For
        /// example, setting 5 over 5 does nothing, while 5 over 4 stores the value and then
        /// notifies.
        /// </summary>
        protected void SetProperty<T>(ref T backingStore, T value, System.Linq.Expressions.Expression<Func<T>> property)
        {
            if (EqualityComparer<T>.Default.Equals(backingStore, value))
                return;

            backingStore = value;

            RaisePropertyChanged(property);
        }
    }
}
