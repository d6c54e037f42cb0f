/*
 * Holds the state that the other pieces of VehicleState share: constants, backing fields,
 * countdown timers, plain properties and a few small helpers. The private constructor creates
 * every timer with its tick and time-up handlers, subscribes to the location events, and calls
 * Start only on the status-save and runtime-stats timers. Driver preferences are not cached in
 * fields. Each one reads the settings stored for the current CityId and DriverNumber, and writes
 * them back through UpdateDriverSettings. External-system bits are kept in one flags value, and a
 * change to it raises VehicleStatusChanged. The timer handlers record the remaining time and
 * notify listeners each tick, or clear state when time is up.
 */
using System;
using System.Collections.Concurrent;
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
using Microsoft.VisualStudio.Threading;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.State
{
    /// <summary>
    /// The constructor, the fields and the plain members the other pieces of VehicleState share.
    /// </summary>
    public sealed partial class VehicleState
    {
        /// <summary>
        /// nameof gives the literal "VehicleState", so the name follows the class if it is renamed.
        /// </summary>
        private const string EventName = nameof(VehicleState);

        /// <summary>
        /// The shortest time between two logon requests sent to the base without a reply.
        /// </summary>
        private const int MinimumLogonRequestInteral_ms = 5000;

        /// <summary>
        /// The wide-of-plot countdown is written to storage once in this many seconds.
        /// </summary>
        private const int _MinimumAutoPlotInterval_s = 5;

        /// <summary>
        /// The alarm test countdown is shown in the status line once fewer seconds than this remain.
        /// </summary>
        private const int AlarmTestVisibleSeconds = 10;

        /// <summary>
        /// The delay before an offline logon is completed when the base does not answer.
        /// </summary>
        private int? offlineLogonDelay_ms;

        /// <summary>
        /// An initial count of 1 lets one holder into the logon section at a time. Freeform
        /// reentrancy, from Microsoft.VisualStudio.Threading, lets a holder enter again without
        /// releasing in strict nesting order.
        /// </summary>
        private readonly ReentrantSemaphore _LoginSemaphore = ReentrantSemaphore.Create(1, null, ReentrantSemaphore.ReentrancyMode.Freeform);
        private readonly DriverAlertsManager _DriverAlertsManager = new DriverAlertsManager();

        /// <summary>
        /// Every timer is readonly, so the constructor must assign each one. Each is paired with
        /// the handlers named in its constructor call.
        /// </summary>
        private readonly PCLTimer _AskDriverToReplotTimer;
        private readonly PCLTimer _AutoDeplotExpiryTimer;
        /// <summary>
        /// This is a public settable property, unlike the private timer fields around it.
        /// </summary>
        public AutoDeplotState AutoDeplotState { get; set; }
        private readonly PCLTimer _DriverConfirmPlotTimer;
        private readonly PCLTimer _DriverFixedPriceTimer;
        private readonly PCLTimer _ExectuteAppUpdateTimer;
        private readonly PCLTimer _HoldTimer;
        private readonly PCLTimer _InhibitTimer;
        private readonly PCLTimer _PenaltyTimer;
        private readonly PCLTimer _RequestPinJobTimer;
        private readonly PCLTimer _RuntimeStatsTimer;
        private readonly PCLTimer _SaveStatusTimer;
        private readonly PCLTimer _ShortJobRewardTimer;
        private readonly PCLTimer _SoftAlarmDebounceTimer;
        private readonly PCLTimer _SoonToClearTimer;
        private readonly PCLTimer _StreetHailTimer;
        private readonly PCLTimer _UnrestrictiveForwardPlotTimer;
        private readonly PCLTimer _WideOfPlottedAreaTimer;
        private readonly PCLTimer _WorkingMinutesLeftTimer;

        private AlarmMessage _ActiveAlarmDetails;
        private int _AlarmTestSecondsLeft;
        private double _AutoDeplotTimerRemainingSeconds;
        private string _CarNumber = string.Empty;
        /// <summary>
        /// Because this is a ConcurrentDictionary, it can be read and written from timer and
        /// thread-pool callbacks without an outside lock.
        /// </summary>
        private ConcurrentDictionary<int, string> _CarNumberCache = new ConcurrentDictionary<int, string>();
        private int _CityId;
        private PlotData _CurrentPlot;
        private Roster _CurrentRoster = new Roster();
        private CustomerCallDetails _CustomerCallDetails;
        private int _DriverFixedPriceTimeRemaining_Seconds;
        private DateTime _ExpectedInhibitEnd_UTC = DateTime.MinValue;
        private AreaData _ForwardPlot;
        private bool _HasClearedApplicationCache;
        private bool _HasOutstandingQuery;
        private int _HoldTimeRemaining;
        private double _InhibitSeconds;
        private bool _IsAdvanceBookingOptionAvailableForDriver;
        private bool _IsAwaitingMeterShiftInfo;
        private bool _IsDefectReportEnabledForSession;
        private bool _IsHardwareProhibited;
        private bool _IsInTestAlarmMode;
        private bool _IsLastApplicationExitReasonLogged;
        /// <summary>
        /// This flag is an int, not a bool like its neighbours.
        /// </summary>
        private int _IsStartupRecoveryLogonChecked;
        private bool _IsTestAlarmTriggered;
        private int _LastLoggedOffDriverNumber = -1;
        private SettingsIdentifier _LastUsedSettingsIdentifier = new SettingsIdentifier(string.Empty, 0, 0, string.Empty);
        /// <summary>
        /// Starting at DateTime.MinValue puts it before any real time, so the first comparison with
        /// the current time finds it already passed.
        /// </summary>
        private DateTime _NextAllowedLogonRequestTime_UTC = DateTime.MinValue;
        private int _OdometerReadingEndOfShift = -1;
        private DateTime _PlotTimeSet_Utc;
        private DateTime _PreviousVacantTimeSet_Utc;
        private int _PrimaryFleetSequenceNumber;
        /// <summary>
        /// The array has byte.MaxValue + 1 = 256 entries, one for each byte value, so any byte
        /// index from 0 to 255 is in range.
        /// </summary>
        private int[] _ProspectIntervals = new int[byte.MaxValue + 1];
        private string _RegistrationNumber = string.Empty;
        private short _SelectedAreaRankNumber;
        private UITheme _SelectedUITheme;
        private int _ShortJobRewardTimeRemaining_Seconds;
        private int _SoonToClearTimeRemaining_Seconds;
        private double _StreeHailTimerRemainingMinutes;
        private int _TimeoutInSeconds;
        private string _TimeoutMessage = string.Empty;
        private string _TimeoutTitle = string.Empty;
        private int _UnrestrictiveForwardPlotTimeRemaining_Seconds;
        private DateTime _VacantTimeSet_Utc;
        private VehicleStatusFlag _VehicleStatus;
        private string _WaitingPinJobMessage = string.Empty;
        private int _WideOfPlottedAreaSeconds;

        /// <summary>
        /// The constructor is private, so instances can only be created from inside the class.
        /// </summary>
        private VehicleState()
        {
            // The two-callback form takes a tick handler, a time-up handler and an interval in
            // milliseconds. Here 60 * 1000 = 60000 ms gives one tick a minute, while the 1000 ms
            // timers tick once a second.
            _AskDriverToReplotTimer = new PCLTimer(AskDriverToReplotTimer_Tick, AskDriverToReplotTimer_TimeUp, 60 * 1000, 0);
            _AutoDeplotExpiryTimer = new PCLTimer(AutoDeplotExpiryTimer_Tick, AutoDeplotExpiryTimer_TimeUp, 1000, 0);
            // No tick handler is given, so only DriverConfirmPlotTimer_TimeUp is wired to this
            // timer.
            _DriverConfirmPlotTimer = new PCLTimer(null, DriverConfirmPlotTimer_TimeUp, 60 * 1000, 1);
            _DriverFixedPriceTimer = new PCLTimer(PendingDriverFixedPrice_Tick, PendingDriverFixedPrice_TimeUp, 1000, 0);
            // The single-callback form takes a TimeSpan period and has no time-up handler.
            _ExectuteAppUpdateTimer = new PCLTimer(ExecuteAppUpdateTimer_Tick, TimeSpan.FromMinutes(1));
            _HoldTimer = new PCLTimer(HoldTimerTick, HoldTimerEnd, 1000, 0);
            _InhibitTimer = new PCLTimer(InhibitTimer_Tick, InhibitTimer_TimeUp, 1000, 0);
            _PenaltyTimer = new PCLTimer(PenaltyTimer_Tick, TimeSpan.FromSeconds(30));
            _RequestPinJobTimer = new PCLTimer(RequestPinJobTimer_Tick, RequestPinJobTimer_TimeUp, 1000, 0);
            _RuntimeStatsTimer = new PCLTimer(RuntimeStatsTimer_Tick, TimeSpan.FromMinutes(15));
            _SaveStatusTimer = new PCLTimer(SaveDispatchStatus, TimeSpan.FromSeconds(30));
            _ShortJobRewardTimer = new PCLTimer(ShortJobReward_Tick, ShortJobReward_TimeUp, 1000, 0);
            // No tick handler is given. When the 2000 ms timer runs out, the lambda calls
            // TriggerAlarm(false).
            _SoftAlarmDebounceTimer = new PCLTimer(null, () => TriggerAlarm(false), 2000, 1);
            _SoonToClearTimer = new PCLTimer(SoonToClear_Tick, SoonToClearTimer_TimeUp, 1000, 0);
            _StreetHailTimer = new PCLTimer(StreetHailTimer_Tick, StreetHailTimer_TimeUp, 60 * 1000, 0);
            _UnrestrictiveForwardPlotTimer = new PCLTimer(UnrestrictiveForwardPlot_Tick, UnrestrictiveForwardPlot_TimeUp, 1000, 0);
            _WideOfPlottedAreaTimer = new PCLTimer(WideOfPlottedArea_Tick, WideOfPlottedArea_TimeUp, 1000, 0);
            _WorkingMinutesLeftTimer = new PCLTimer(WorkingMinutesLeft_Tick, WorkingMinutesLeft_TimeUp, 60 * 1000, 0);

            // The handlers subscribe only after all timers are assigned, so a location event can
            // never see an unassigned timer field.
            AppState.Location.LocationChanged += Location_LocationChanged;
            AppState.Location.PhysicalAreaChanged += Location_PhysicalAreaChanged;

            // These two are the only timers this constructor starts.
            _SaveStatusTimer.Start(false, false);
            _RuntimeStatsTimer.Start(false, false);

            // IsInitialized is get-only, so only the constructor can set it. It is assigned last,
            // after every timer and subscription above.
            IsInitialized = true;
        }

        public bool IsInitialized { get; }

        public int OpenPages { get; set; }

        /// <summary>
        /// Starts at float.MinValue until a voltage is assigned.
        /// </summary>
        public float Voltage { get; set; } = float.MinValue;

        public string SystemId { get; set; } = string.Empty;

        public string WebApiBaseUrl { get; set; } = string.Empty;

        public bool UseWebAPILogin { get; set; }

        public DispatchSystemInfo SelectedDispatchSystem { get; set; }

        public List<DispatchSystemInfo> AvailableDispatchSystems { get; set; } = new List<DispatchSystemInfo>();

        /// <summary>
        /// Starts with an empty Rates list rather than null, so callers can enumerate rates before
        /// any are loaded.
        /// </summary>
        public CurrencyRatesResult CurrencyRates { get; set; } = new CurrencyRatesResult { Rates = new List<CurrencyRate>() };

        public Guid DriverShiftId { get; set; }

        /// <summary>
        /// Stays at DateTime.MinValue until a logon sets it.
        /// </summary>
        public DateTime LoggedOnDateTime { get; set; } = DateTime.MinValue;

        public bool IsAwaitingLoginResponse { get; set; }

        public bool IsLogonSessionExpired { get; set; }

        /// <summary>
        /// The number of the driver's shift that is still open, 0 when there is none.
        /// </summary>
        public ulong CurrentShiftNumber => AppState.Storage.RetrieveShiftHistory(DriverNumber).LastOrDefault(x => !x.IsComplete)?.ShiftNumber ?? 0;

        public string DriverDisplayName { get; set; } = string.Empty;
        public string DriverFirstName { get; set; } = string.Empty;
        public string DriverLastName { get; set; } = string.Empty;
        public string DriverTaxNumber { get; set; } = string.Empty;

        public bool HasDriverRatings { get; set; }
        public int DriverAcceptPercentage { get; set; } = 100;
        public int DriverReliabilityRating { get; set; } = 100;
        public int DriverStarRating { get; set; } = 11;

        public bool AllowFakeGPSLocations { get; set; }
        public bool BaseSupportsVoip { get; set; }
        public bool DriverHasDirectCustomerCallAbility { get; set; }
        public bool IsShortJobRewardPlotEnabled { get; set; }
        public bool IsExternalAvailabilityOptionEnabled { get; set; }
        public bool FollowStatsLocation { get; set; } = true;

        public bool ShiftStartOdometerReadingsRequired { get; set; }
        public bool ShiftStartDisplaySoftmeterTotals { get; set; }
        public bool ShiftEndOdometerReadingsRequired { get; set; }
        public bool ShiftEndDisplaySoftmeterTotals { get; set; }

        /// <summary>
        /// The defect report is offered when the logon enabled it for this session.
        /// </summary>
        public bool IsDefectReportEnabled => _IsDefectReportEnabledForSession;

        public bool OdometerReadingPresent { get; set; }
        public int OdometerReadingPreviousShift { get; set; } = -1;
        public int OdometerReadingBeginningOfShift { get; set; } = -1;

        public LogonEndOfShiftReportType? EndOfShiftReportType { get; set; }

        /// <summary>
        /// A report type of None turns the end of shift report off.
        /// </summary>
        public bool IsEndOfShiftReportEnabled => EndOfShiftReportType.HasValue && EndOfShiftReportType.Value != LogonEndOfShiftReportType.None;

        /// <summary>
        /// Returns false only when a report type is set and is None. For example, null gives true,
        /// None gives false, and any other type gives true.
        /// </summary>
        public bool IsEndOfShiftReportNotDefinedOrEnabled => !EndOfShiftReportType.HasValue || IsEndOfShiftReportEnabled;

        public Conditions WorkingConditions { get; set; } = new Conditions();

        /// <summary>
        /// Get-only, so the same InhibitStatus instance lasts for the whole life of the object, and
        /// callers change its contents rather than replace it.
        /// </summary>
        public InhibitStatus InhibitState { get; } = new InhibitStatus();

        public LoadManagement.LMVehicleReportFlags LoadManagementControlFlags { get; set; } = new LoadManagement.LMVehicleReportFlags();

        public FleetAreaStatsManager FleetAreaStatistics { get; } = new FleetAreaStatsManager();

        /// <summary>
        /// The hot zone area numbers of each fleet, keyed by fleet sequence number.
        /// </summary>
        public ConcurrentDictionary<int, int[]> FleetHotZoneList { get; } = new ConcurrentDictionary<int, int[]>();

        public DriverDestinationRecord DriverDestinationRecord { get; set; }
        public DriverDestinationRecord DriverDestinationRecordRequested { get; set; }
        public DriverDestinationRecord DriverDestinationRecordEditing { get; set; }

        public int LocalDestinationDistanceConfirmed_m { get; set; }
        public int LocalDestinationDistanceRequested_m { get; set; }
        public int LocalDestinationDistanceEditing_m { get; set; }

        public event EventHandler LocalOrDriverDestinationStateChanged;

        public DateTime ExcessiveIdleStartTime_Utc { get; set; } = DateTime.MinValue;

        public DateTime PlotPositionTimeSet_UTC { get; set; }

        public int RemainingPriorityPlotAttempts { get; set; }

        /// <summary>
        /// Each of these properties reads or writes one bit of ExternalSystemStatus through
        /// GetExternalSystemFlag and SetExternalSystemFlag. Writing a value the bit already holds
        /// raises no event.
        /// </summary>
        public bool ExternalSystem_IsAvailable { get => GetExternalSystemFlag(ExternalSystemStatusFlag.Available); set => SetExternalSystemFlag(ExternalSystemStatusFlag.Available, value); }
        public bool ExternalSystem_IsOnBreak { get => GetExternalSystemFlag(ExternalSystemStatusFlag.OnBreak); set => SetExternalSystemFlag(ExternalSystemStatusFlag.OnBreak, value); }
        public bool ExternalSystem_IsLoggingOn { get => GetExternalSystemFlag(ExternalSystemStatusFlag.LoggingOn); set => SetExternalSystemFlag(ExternalSystemStatusFlag.LoggingOn, value); }
        public bool ExternalSystem_IsLoggingOff { get => GetExternalSystemFlag(ExternalSystemStatusFlag.LoggingOff); set => SetExternalSystemFlag(ExternalSystemStatusFlag.LoggingOff, value); }
        public bool ExternalSystem_IsRequestingBreak { get => GetExternalSystemFlag(ExternalSystemStatusFlag.RequestingBreak); set => SetExternalSystemFlag(ExternalSystemStatusFlag.RequestingBreak, value); }

        /// <summary>
        /// The setter is private, so outside code changes these bits only through the
        /// ExternalSystem_ properties.
        /// </summary>
        public ExternalSystemStatusFlag ExternalSystemStatus { get; private set; }

        /// <summary>
        /// DriverPointsChanged is raised only when the value actually changes, and it carries the
        /// new value.
        /// </summary>
        public int DriverPoints
        {
            get => _DriverPoints;
            set
            {
                if (_DriverPoints != value)
                {
                    _DriverPoints = value;
                    DriverPointsChanged?.Invoke(this, value);
                }
            }
        }
        /// <summary>
        /// The backing field starts at short.MinValue, so the first assignment of any other value
        /// raises DriverPointsChanged.
        /// </summary>
        private int _DriverPoints = short.MinValue;

        public int WorkingMinutesLeft
        {
            get => _WorkingMinutesLeft;
            set
            {
                if (_WorkingMinutesLeft != value)
                {
                    _WorkingMinutesLeft = value;
                    WorkingMinutesLeftChanged?.Invoke(this, value);
                }
            }
        }
        /// <summary>
        /// This starts at 0, so assigning 0 before any other value raises no
        /// WorkingMinutesLeftChanged.
        /// </summary>
        private int _WorkingMinutesLeft;

        /// <summary>
        /// A real alarm wins over a test alarm. If both are triggered the result is Real, and Off
        /// is returned only when neither is.
        /// </summary>
        public AlarmStatuses AlarmStatus => IsRealAlarmTriggered ? AlarmStatuses.Real : IsTestAlarmTriggered ? AlarmStatuses.Test : AlarmStatuses.Off;

        public int AlarmTestSecondsLeft => _AlarmTestSecondsLeft;

        public LogonDriverData DeviceRegistrationDriverInfo { get; set; } = new LogonDriverData();
        public bool DeviceRegistrationEmailSent { get; set; }
        public bool DeviceRegistrationSMSSent { get; set; }
        public string DeviceRegistration_RegistrationNumber { get; set; } = string.Empty;

        #region Driver settings, stored per city and driver

        /// <summary>
        /// Every get reads storage again for the current CityId and DriverNumber, so the value
        /// follows whichever city and driver are current at that moment.
        /// </summary>
        public bool BeepOnNewArea
        {
            get => AppState.Storage.GetDriverSettings(CityId, DriverNumber).BeepOnNewArea;
            // The setter changes a single field through UpdateDriverSettings, which saves the
            // whole settings object.
            set => UpdateDriverSettings(s => s.BeepOnNewArea = value);
        }

        public bool BeepOnNewCoverJobAndAdvanceBooking
        {
            get => AppState.Storage.GetDriverSettings(CityId, DriverNumber).BeepOnNewCoverJobAndAdvanceBooking;
            set => UpdateDriverSettings(s => s.BeepOnNewCoverJobAndAdvanceBooking = value);
        }

        public bool AnnounceNewPlotPosition
        {
            get => AppState.Storage.GetDriverSettings(CityId, DriverNumber).AnnounceNewPlotPosition;
            set => UpdateDriverSettings(s => s.AnnounceNewPlotPosition = value);
        }

        public bool EnableMeterAnnouncements
        {
            get => AppState.Storage.GetDriverSettings(CityId, DriverNumber).EnableMeterAnnouncements;
            set => UpdateDriverSettings(s => s.EnableMeterAnnouncements = value);
        }

        public bool IsAudioAssistanceDefault
        {
            get => AppState.Storage.GetDriverSettings(CityId, DriverNumber).IsAudioAssistanceDefault;
            set => UpdateDriverSettings(s => s.IsAudioAssistanceDefault = value);
        }

        public byte LastSetQuerySpeakerVolumePercentage
        {
            get => AppState.Storage.GetDriverSettings(CityId, DriverNumber).LastSetQuerySpeakerVolumePercentage;
            set => UpdateDriverSettings(s => s.LastSetQuerySpeakerVolumePercentage = value);
        }

        /// <summary>
        /// Storage keeps the opposite sense. Setting true stores RightToLeftLayout = false, and
        /// reading inverts the stored value back.
        /// </summary>
        public bool LeftToRightLayout
        {
            get => !AppState.Storage.GetDriverSettings(CityId, DriverNumber).RightToLeftLayout;
            set => UpdateDriverSettings(s => s.RightToLeftLayout = !value);
        }

        public AutoPlotType SelectedAutoPlotType
        {
            get => AppState.Storage.GetDriverSettings(CityId, DriverNumber).SelectedAutoPlotType;
            set => UpdateDriverSettings(s => s.SelectedAutoPlotType = value);
        }

        /// <summary>
        /// Unlike the other settings, the theme is held in _SelectedUITheme. The getter never reads
        /// storage, and the setter saves and raises CurrentThemeChanged only when the value
        /// differs.
        /// </summary>
        public UITheme SelectedUITheme
        {
            get => _SelectedUITheme;
            set
            {
                if (_SelectedUITheme != value)
                {
                    _SelectedUITheme = value;
                    UpdateDriverSettings(s => s.SelectedUITheme = value);
                    RaiseCurrentThemeChanged(value);
                }
            }
        }

        /// <summary>
        /// This does a read, change, save in sequence. Fields the action leaves alone are written
        /// back exactly as they were read, so one setter does not reset the others.
        /// </summary>
        private void UpdateDriverSettings(Action<DriverSettings> change)
        {
            var settings = AppState.Storage.GetDriverSettings(CityId, DriverNumber);
            change(settings);
            AppState.Storage.SaveDriverSettings(CityId, DriverNumber, settings);
        }

        #endregion

        private void RaiseCurrentThemeChanged(UITheme theme) => CurrentThemeChanged?.Invoke(this, theme);

        /// <summary>
        /// Appends the countdown in brackets. For example, a message "Waiting" with 12 seconds left
        /// gives "Waiting (12)".
        /// </summary>
        private string _RequestJobPinMessage => $"{_WaitingPinJobMessage} ({_TimeoutInSeconds})";

        /// <summary>
        /// The whole mask must be present. With status Available | OnBreak, asking for OnBreak
        /// gives (status &amp; OnBreak) == OnBreak, which is true.
        /// </summary>
        private bool GetExternalSystemFlag(ExternalSystemStatusFlag flag) => (ExternalSystemStatus & flag) == flag;

        private void SetExternalSystemFlag(ExternalSystemStatusFlag flag, bool value)
        {
            // Setting true ORs the bit in, and setting false ANDs with its complement. For
            // example, clearing OnBreak from Available | OnBreak leaves Available.
            var status = value ? ExternalSystemStatus | flag : ExternalSystemStatus & ~flag;
            // Comparing against the old value keeps repeated writes of the same bit from raising
            // VehicleStatusChanged again.
            if (status != ExternalSystemStatus)
            {
                ExternalSystemStatus = status;
                VehicleStatusChanged?.Invoke(this, VehicleStatus);
            }
        }

        /// <summary>
        /// Runs the action away from the caller's thread, so timers and location events are not held up.
        /// </summary>
        private static void StartThreadAction(Action action)
        {
            // TaskScheduler.Default runs the action on the thread pool. DenyChildAttach stops
            // tasks started inside it from attaching as children. The returned task is not
            // awaited, so the caller never waits for the action.
            Task.Factory.StartNew(action, CancellationToken.None, TaskCreationOptions.DenyChildAttach, TaskScheduler.Default);
        }

        private void InhibitTimer_Tick(int remainingSeconds)
        {
            // The tick stores the seconds left and raises VehicleStatusChanged, so listeners can
            // show the countdown once a second.
            _InhibitSeconds = remainingSeconds;
            VehicleStatusChanged?.Invoke(this, VehicleStatus);
        }

        private void InhibitTimer_TimeUp()
        {
            // When the countdown ends, the inhibit state is set back to InhibitTypes.None.
            SetInhibitState(InhibitTypes.None);
        }

        private void RequestPinJobTimer_Tick(int remainingSeconds)
        {
            // _RequestJobPinMessage reads this value, so the displayed count follows each tick.
            _TimeoutInSeconds = remainingSeconds;
            VehicleStatusChanged?.Invoke(this, VehicleStatus);
        }

        private void RequestPinJobTimer_TimeUp()
        {
            // The pending pin-job request is cleared before the notice appears, so the notice is
            // shown with no request still outstanding.
            ClearPendingRequestPinJob();
            AppState.Messages.DisplayImmediateNotification(_TimeoutTitle, _TimeoutMessage);
        }

        /// <summary>
        /// Picks the logon up again after a restart from the dispatch status saved last.
        /// </summary>
        private async Task ConfirmRecoveryAsync(DispatchStatus lastSave)
        {
            // The logon is completed first, with the time of the saved status, before any plot is
            // asked for. The plot request is therefore sent only after the await returns.
            await CompleteLogonAsync(true, lastSave.SaveTime_UTC);
            if (lastSave.IsPlotted)
            {
                // The plot is asked for again with the area or rank number and the rank flag that
                // were saved, so the vehicle returns to the plot it held before the restart.
                AppState.CommsUdp.SendPlotRequest(lastSave.PlottedAreaRankNumber, lastSave.IsRankPlotted, PlotRequest.SpecialPlotTypes.NotSpecial, false, false);
            }
        }
    }
}
