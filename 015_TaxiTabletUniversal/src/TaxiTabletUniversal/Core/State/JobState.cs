using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Numerics;
using System.Runtime.InteropServices;
using System.Threading;

using JArray = Newtonsoft.Json.Linq.JArray;
using JObject = Newtonsoft.Json.Linq.JObject;
using JToken = Newtonsoft.Json.Linq.JToken;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.ClientProtocol.Tolls;
using TaxiTabletUniversal.Core.Logging;
using TaxiTabletUniversal.Shared;
using static TaxiTabletUniversal.Core.ClientProtocol.Payload.JobNotSuitableRequest;
using TaxiTabletUniversal.Core.Analytics.Enums;

namespace TaxiTabletUniversal.Core.State
{
    public sealed partial class JobState
    {
        private const string EventName = "JobState";
        private const string PaymentErrorEventName = "PaymentError";
        /// <summary>
        /// Window after a cover-job request during which the driver counts as waiting on a
        /// response; it blocks dispatch ring requests and automatic job requests.
        /// </summary>
        private const double _CoverJobLockExpirySeconds = 30;

        private readonly SemaphoreSlim _VisibleCoverJobsChangedSemaphore = new SemaphoreSlim(1, 1);

        public readonly List<TollGantryActivationEvents> MeterOnActiviationEvents = new List<TollGantryActivationEvents>();

        public readonly List<TollGantryActivationEvents> MeterOffActiviationEvents = new List<TollGantryActivationEvents>();

        private readonly SemaphoreSlim _DigitalReceiptSemaphore = new SemaphoreSlim(1, 1);

        public event EventHandler<JobChangeData> CurrentJobChanged;

        public event EventHandler OnboardJobStateChanged;

        public event EventHandler<JobData> JobOfferChanged;

        public event EventHandler<(int jobNumber, int secondsRemaining)> JobOfferTimerTicked;

        public event EventHandler<bool> JobOfferAcknowledged;

        public event EventHandler<int> JobFinalized;

        public event EventHandler<bool> MeterButtonSuspended;

        private readonly ConcurrentDictionary<int, DateTime> _CoverJobRequestHistory = new ConcurrentDictionary<int, DateTime>();

        public const int MaximumVisibleCoverJobCount = 50;

        private DateTime _LastGpsRingBid_Utc = DateTime.MinValue;

        private int _LastRequestedDispatchRingJobIndex = -1;

        private DateTime _LastProgressiveFareDateTime_UTC = DateTime.MinValue;

        private readonly HashSet<Type> _SuspendMessageWhileOnJobPages = new HashSet<Type>();

        private ConcurrentContainer<JobData> _JobOffer = new ConcurrentContainer<JobData>();

        private ConcurrentQueue<JobData> _UnacknowledgedJobQueue = new ConcurrentQueue<JobData>();

        private ConcurrentQueue<JobData> _OnboardJobs = new ConcurrentQueue<JobData>();

        private ConcurrentQueue<JobData> _OfflineJobs = new ConcurrentQueue<JobData>();

        private ConcurrentQueue<JobData> _AbandonedJobs = new ConcurrentQueue<JobData>();

        private readonly ConcurrentDictionary<int, CoverJobResponse> _ManualCoverJobs = new ConcurrentDictionary<int, CoverJobResponse>();

        private readonly ConcurrentDictionary<int, CoverJobResponse> _AutoCoverJobs = new ConcurrentDictionary<int, CoverJobResponse>();

        private readonly HashSet<int> _RejectedJobIndexes = new HashSet<int>();

        private readonly HashSet<int> _RecalledJobIndexes = new HashSet<int>();

        private readonly ConcurrentDictionary<int, AdvanceBookingResponse> _AdvanceBookings = new ConcurrentDictionary<int, AdvanceBookingResponse>();

        private readonly ConcurrentHashSet<int> _WonAdvancedBookings = new ConcurrentHashSet<int>();

        private DateTime _DispatchRingJobTimeStamp = DateTime.MinValue;

        public event EventHandler<CoverJobResponse[]> VisibleCoverJobsChanged;

        public event EventHandler AdvanceBookingsChanged;

        public event EventHandler JobHistoryChanged;

        public event EventHandler<ServiceAreaVector.CrossingType> ServiceAreaBoundaryCrossed;

        public event EventHandler<TollUpdateData> TollsChanged;

        public event EventHandler<(PaymentStatusTypes status, PaymentDetails paymentDetails, string message)> PaymentStatusUpdated;

        public event EventHandler<DispatchRingResponse> DispatchRingChanged;

        public event EventHandler UserPaymentProcessStarted;

        public event EventHandler UserPaymentProcessCancelled;

        public event EventHandler<AccountPaymentDetails> AccountCardSwipesUpdated;

        public void RaiseUserPaymentProcessStarted()
        {
            // Starting payment when it is already started keeps the flag set and raises the event
            // again.
            if (IsPaymentProcessStarted == false)
                IsPaymentProcessStarted = true;

            UserPaymentProcessStarted?.Invoke(this, new EventArgs());
        }

        public void RaiseUserPaymentProcessCancelled()
        {
            IsPaymentProcessStarted = false;

            UserPaymentProcessCancelled?.Invoke(this, new EventArgs());
        }

        public void RaiseAccountCardSwipesUpdated(AccountPaymentDetails cardSwipeParser = null)
        {
            AccountCardSwipesUpdated?.Invoke(this, cardSwipeParser);
        }

        DateTime _BaseNotificationThrottle_UTC = DateTime.MinValue;

        DateTime _DigitialReceiptUploadThrottle_UTC = DateTime.MinValue;

        UInt32 _DigitalReceiptUploadFailureCount = 0;

        LocationData _PreviousLocation;
        readonly object _JobLock = new object();

        readonly object _PaymentLock = new object();

        private DateTime _PaymentLockExpiry = DateTime.MinValue;

        (DateTime, CreditCardPaymentDetails) _PreJobCardBalanceCheck;

        private TaxiTabletUniversal.Shared.GPSLocation? _LastJobAndMessageQueuesCheckLocation;

        private bool _isOnMaliciousOfflinePenalty;

        private NotSuitableReasonType _isOnMaliciousOfflinePenaltyReason;

        public JobStatusInfo LastDispatchedJob;

        public int DRIVER_SET_FARE_TARIFF_NO;

        public string DRIVER_SET_FARE_TARIFF_NO_TEXT;

        public int FIXED_TARIFF_NO;

        public string FIXED_TARIFF_NO_TEXT;

        /// <summary>
        /// The lock lasts only while the expiry lies in the future, so it lapses without any
        /// explicit release.
        /// </summary>
        public bool IsPaymentLocked => _PaymentLockExpiry > DateTime.UtcNow;

        public bool IsDigitallyConnected { get; set; }

        /// <summary>
        /// This tracks the number of account payments that were performed for the current job.
        /// When a job is finalized, this value should be set back to 0.
        /// </summary>
        public int MaximumAccountPaymentsPerJob { get; set; }

        /// <summary>
        /// Indicates whether or not the active job is currently in the payment taking phase.
        /// </summary>
        public bool IsOnPayment
        {
            get
            {
                return (TryGetCurrentJob(out var job)
                    && job.IsMeterFinished);
            }
        }

        /// <summary>
        /// Returns 0 when no job is onboard, so 0 means there is no current job.
        /// </summary>
        public ulong CurrentJobNumber
        {
            get
            {
                if (TryGetCurrentJob(out var jobData))
                    return jobData.JobNumber;
                return 0;
            }
        }

        public double OdometerLastMeterOff_Meters { get; private set; }

        public double MaxSpeedSinceLastMeterOff_MetersPerSecond { get; private set; } = 0;

        public double MaxSpeedSinceLastMeterOn_MetersPerSecond { get; private set; } = 0;

        /// <summary>
        /// Metres per second times 3.6 gives km/h; for example 10 m/s is 36 km/h.
        /// </summary>
        public double MaxSpeedSinceLastMeterOff_KilometersPerHour => this.MaxSpeedSinceLastMeterOff_MetersPerSecond * 3.6;

        public double MaxSpeedSinceLastMeterOn_KilometersPerHour => this.MaxSpeedSinceLastMeterOn_MetersPerSecond * 3.6;


        public bool IsMeterOn
        {
            get
            {
                return Convert.ToBoolean(AppState.Vehicle.VehicleStatus & VehicleStatusFlag.METER_ON);
            }
            private set
            {
                // Only real transitions are handled, so setting the same value twice does not
                // reset the speed maxima or record the odometer again.
                if (value != IsMeterOn)
                {
                    if (value == true)
                    {
                        AppState.Vehicle.VehicleStatus |= VehicleStatusFlag.METER_ON;
                        // Turning the meter on clears only the meter-on maximum, and turning it
                        // off clears only the meter-off maximum. Each maximum therefore covers the
                        // stretch since its own event.
                        MaxSpeedSinceLastMeterOn_MetersPerSecond = 0;
                    }
                    else
                    {
                        AppState.Vehicle.VehicleStatus &= ~VehicleStatusFlag.METER_ON;
                        // On return of base connection, the meter may have been continuing to run off line.  
                        // We need to be able to answer what the  ~current max speed is since the last meter off. 
                        // We need to reset this to allow that, and we need to record the odometer at the meter off.
                        MaxSpeedSinceLastMeterOff_MetersPerSecond = 0;
                        OdometerLastMeterOff_Meters = AppState.Location.OdometerMeters;
                    }
                }
            }
        }

        public PaymentStatusTypes PaymentStatus { get; set; }

        private TollPricingFile _TollPricing => AppState.ConfigModules.TollPricingFile;

        private DriverAlertsManager _driverAlertsManager => AppState.ConfigModules.DriverAlertsManager;


        public bool IsMeterOnForCurrentJob => TryGetCurrentJob(out var job) && job.IsMeterRunning;

        /// <summary>
        /// Indicates the most recent job (which is expected to be 'current'),
        /// should be display to the driver
        /// </summary>
        public bool CanDisplayCurrentJobToDriver
        {
            get
            {
                return TryGetCurrentJob(out var job) && CanDisplayJobToDriver(job);
            }
        }

        /// <summary>
        /// Checks if all queued onboard jobs are in pickup (before meter on) or dropoff (after meter on) and both are permitted actions
        /// </summary>
        public bool IsStandardPlotPermittedForAllOnboardJobs => _OnboardJobs.All(x => x.IsMeterStarted ? x.JobPacket.IsPlotAllowedAfterPickup : x.JobPacket.IsPlotAllowedBeforePickup);

        /// <summary>
        /// Checks if all queued onboard jobs are in pickup (before meter on) or dropoff (after meter on) and both are permitted actions
        /// </summary>
        public bool IsCoverPermittedForAllOnboardJobs => _OnboardJobs.All(x => x.IsMeterStarted ? x.JobPacket.IsCoverAllowedAfterPickup : x.JobPacket.IsCoverAllowedBeforePickup);

        /// <summary>
        /// Hint for the UI that the meter button should be rendered as disabled
        /// </summary>
        public bool IsMeterButtonSuspended { get; private set; }

        public bool CurrentJobIsBELBENIA => TryGetCurrentJob(out var job) && job.IsBELBENIABooking;

        public bool CurrentJobIsTAXA435 => TryGetCurrentJob(out var job) && job.IsTAXA435Booking;

        public bool CurrentJobFirstPickupArrived => TryGetCurrentJob(out var job) && job.FirstPickupLocation.IsArrived;

        public bool CurrentJobIsIvtCnp => TryGetCurrentJob(out var job) && job.IsIvtCnp;

        public bool PlayJobUpdateSound { get; set; }

        /// <summary>
        /// Indicates whether to play the audio assistance
        /// </summary>
        public bool IsAudioAssistanceEnabled { get; set; }

        /// <summary>
        /// Indicates whether to play the payment audio assistance based on actual payment status
        /// </summary>
        public bool PlayPaymentAudioAssistance => IsAudioAssistanceEnabled && IsOnPayment;

        public string AdvanceBookingIconText => AppState.Language.AdvanceBooking_Abbreviation;

        bool _IsUnviewedCoverJobPresent = false;

        /// <summary>
        /// Reflects whether there are unviewed cover jobs that are available to the driver
        /// </summary>
        /// <remarks>
        /// This is not useful for determining if a cover job exists (query visible cover job queues)
        /// - unviewed job means a cover job was either offered in a ring, or added to queue and driver has not been to the cover job page
        /// - this gets cleared when driver visits cover job page
        /// - not set when an auto cover job is queued (e.g. queued due to port out)
        /// </remarks>
        public bool IsUnviewedCoverJobAvailable
        {
            // The unviewed flag only shows while manual cover is allowed; the stored value is
            // kept, so it reappears if cover becomes allowed again.
            get { return IsManualCoverAllowed && _IsUnviewedCoverJobPresent; }
            set
            {
                _IsUnviewedCoverJobPresent = value;
            }
        }

        /// <summary>
        /// Indicates whether an advance booking alert should be displayed
        /// This is set by a web message request to set it true; it is cleared when the driver visits the advance bookings page
        /// </summary>
        public bool IsUnviewedAdvanceBookingAvailable { get; set; }

        public int AdvanceBookingsCount => _AdvanceBookings.Count;

        public bool HasAdvanceBookings => AdvanceBookingsCount > 0;

        public ConcurrentDictionary<int, JobData> CompletedJobs { get; private set; } = new ConcurrentDictionary<int, JobData>();

        public JobData[] OnboardJobs => _OnboardJobs.ToArray();

        public JobData[] OfflineJobs => _OfflineJobs.ToArray();

        /// <summary>
        /// Completed, abandoned and offline jobs are merged into one list, newest start first. A
        /// job held in more than one collection appears more than once.
        /// </summary>
        public List<JobData> JobHistory => CompletedJobs.Values.Concat(_AbandonedJobs).Concat(_OfflineJobs).OrderByDescending(x => x.JobStartDateTime).ToList();

        /// <summary>
        /// Returns an empty list when no logon time is recorded. Otherwise it keeps jobs whose
        /// meter went off between logon and now, so jobs timestamped in the future are left out.
        /// </summary>
        public List<JobData> CurrentShiftCompletedJobs => AppState.Vehicle.LoggedOnDateTime <= DateTime.MinValue ? new List<JobData>() : CompletedJobs.Values.Concat(_OfflineJobs).Where(x => x.MeterOffDateTime >= AppState.Vehicle.LoggedOnDateTime && x.MeterOffDateTime <= DateTime.Now).OrderByDescending(x => x.JobStartDateTime).ToList();

        public List<JobData> CurrentShiftNonCashCompletedJobs => AppState.Vehicle.LoggedOnDateTime <= DateTime.MinValue ? new List<JobData>() : CurrentShiftCompletedJobs.Where(x => x.CashPayments.Count == 0).ToList();

        public CoverJobResponse[] VisibleCoverJobs { get; private set; } = new CoverJobResponse[0];
        public AdvanceBookingResponse[] OrderedAdvanceBookings { get; private set; } = new AdvanceBookingResponse[0];
        private int QualifiedOnboardJobCount => _OnboardJobs.Where(x => x.JobPacket.IncludeInOnboardJobCount).Count();
        /// <summary>
        /// Only jobs flagged to count toward the onboard total are counted, so jobs without that
        /// flag can stay onboard without reaching the limit.
        /// </summary>
        public bool IsOnboardJobLimitReached => QualifiedOnboardJobCount >= AppState.ConfigModules.OnboardJobCountLimit;
        public int VisibleCoverJobCount => VisibleCoverJobs.Length;

        /// <summary>
        /// A helper property which is used to verify that the pre-requisite to accommodate at job (onboard or offboard) has been met
        /// </summary>
        public bool CanAccomodateAJob
        {
            get
            {
                // Needs dispatch work to be permitted, a valid GPS fix or the GPS-lost override,
                // and room under the onboard job limit. Every property that decides whether work
                // may be taken or requested starts from this.
                return AppState.Vehicle.IsDispatchWorkPermitted && (AppState.Location.IsGpsValid || AppState.Vehicle.IsGpsLostAreaOverride) && !IsOnboardJobLimitReached;
            }
        }

        public bool IsManualCoverAllowed
        {
            get
            {
                // While on a job, cover work also needs every onboard job to permit cover in its
                // current phase. Off a job, it needs GPS work to be available or the fleet to
                // allow off-duty cover jobs.
                return CanAccomodateAJob && (IsOnJob ? IsCoverPermittedForAllOnboardJobs : (AppState.Vehicle.IsGpsWorkAvailable || AppState.CityFleetSettings.AllowOffDutyCoverJobs));
            }
        }

        public bool CanRequestDispatchRingJob
        {
            get
            {
                // Dispatch ring requests are refused while any onboard job, offer or
                // unacknowledged offer exists, while a cover-job wait is live, and until the stamp
                // in _DispatchRingJobTimeStamp has passed.
                return CanAccomodateAJob && AppState.Vehicle.IsGpsWorkAvailable && !IsOnJob && !IsJobOfferOnboard && !IsCoverJobWaitSet() && DateTime.UtcNow > _DispatchRingJobTimeStamp;
            }
        }

        public bool CanAutoRequestJobs
        {
            get
            {
                // The order of checks only affects speed; each one on its own returns false.
                if (!CanAccomodateAJob || !AppState.Vehicle.IsGpsWorkAvailable)
                    return false;

                if (IsJobOfferOnboard || IsCoverJobWaitSet())
                    return false;

                // Do not auto request if near the clear plot time
                if (AppState.Vehicle.TryGetCurrentPlot(out var currentPlot))
                {
                    // A plot that is close to clearing stops automatic requests so the vehicle is
                    // not handed work just as its plot position lapses.
                    if (currentPlot.IsSoonToClear)
                        return false;

                    if (currentPlot.IsRank && AppState.ConfigModules.VehicleSettings.PlotSettings.IsRankPlottedVehiclesDoNotAutomaticallyRequestGPSJobs)
                        return false;
                }

                if (AppState.Vehicle.IsStreetHailTimerRunning)
                    return false;
                return true;
            }
        }

        public bool CanDriverGetCoverJob(CoverJobResponse coverJob)
        {
            // The points threshold applies only when driver points are enabled and the job carries
            // a points value; a job needs both the points check and its roster check to pass.
            if (AppState.ConfigModules.VehicleSettings.DriverLogonSettings.DriverPointsEnabled && coverJob.HasDriverPoints && coverJob.DriverPoints > AppState.Vehicle.DriverPoints)
            {
                return false;
            }

            if (!coverJob.RosterApplies)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The soft meter can start with no job onboard, or when the current job's meter has not
        /// started or was started in the app. A meter started any other way blocks it.
        /// </summary>
        public bool CanStartSoftMeter => AppState.ConfigModules.VehicleSettings.MeterSettings.IsSoftMeterEnabled && AppState.ConfigModules.VehicleSettings.MeterSettings.IsSoftMeterConfigPresent && !AppState.CityFleetSettings.DisableSoftMeter && (!IsOnJob || (TryGetCurrentJob(out var job) && (!job.IsMeterStarted || job.MeterStartMethod == MeterStartType.InApp)));

        /// <summary>
        /// Pending if there is a job offer or if the driver has triggered the dFare option on the meter button.
        /// This is mean to be used when the driver presses the meter button to determine which
        /// meter option to show.
        /// </summary>
        public bool IsFixedPriceJobPending
        {
            get
            {
                // A fixed-price current job whose meter has not started counts as pending whatever
                // the driver's own fixed-price flag says.
                if (TryGetCurrentJob(out var job) && job.IsFixedPrice && !job.IsMeterStarted)
                    return true;

                if (AppState.Vehicle.IsDriverFixedPricePending == false)
                    return false;

                // With no job onboard, the driver's pending flag alone is enough. On a job, the
                // settings must also allow driver fixed price on at least one booking type.
                if (IsOnJob == false)
                    return true;

                return AppState.ConfigModules.VehicleSettings.MeterSettings.IsDriverFixedPriceEnabled
                    && (AppState.ConfigModules.VehicleSettings.MeterSettings.IsDriverFixedPriceAllowedOnStandardBookings
                    || AppState.ConfigModules.VehicleSettings.MeterSettings.IsDriverFixedPriceAllowedOnFixedPriceBookings);
            }
        }

        public bool IsOnExternalJob { get; private set; }

        public bool IsOnJob => _OnboardJobs.Count > 0;

        /// <summary>
        /// An offer counts as onboard while it is shown, and also while any offer still sits in the
        /// unacknowledged queue.
        /// </summary>
        public bool IsJobOfferOnboard => IsOnJobOffer() || !_UnacknowledgedJobQueue.IsEmpty;

        public bool IsAwaitingBaseAckForOfflineJobs => _OfflineJobs.Any();

        public bool IsAwaitingDigitalReceiptUpload => _OfflineJobs.Any(x => x.IsAwaitingDigitalReceiptUpload) || CompletedJobs.Values.Any(x => x.IsAwaitingDigitalReceiptUpload);

        public bool IsAwaitingDigitalReceiptRecipients => _OfflineJobs.Any(x => x.IsAwaitingDigitalReceiptRecipients) || CompletedJobs.Values.Any(x => x.IsAwaitingDigitalReceiptRecipients);

        /// <summary>
        /// Checks for either offline jobs or the completed jobs cache to identify if there are any jobs with details remaining to send back to control
        /// </summary>
        public bool IsAwaitingMeterTripDetailsUpload => _OfflineJobs.Any(x => x.IsAwaitingMeterTripDetailsAck) || CompletedJobs.Values.Any(x => x.IsAwaitingMeterTripDetailsAck);

        public bool TryGetCurrentJob([NotNullWhen(true)] out JobData jobData)
        {
            // The current job is always the head of the onboard queue; peeking leaves it in place.
            // Returns false with null when nothing is onboard.
            return _OnboardJobs.TryPeek(out jobData);
        }

        /// <summary>
        /// Determines if the <see cref="JobData"/> is the current job and it is not hidden from the driver
        /// </summary>
        /// <param name="job">The <see cref="JobData"/> to evaluate</param>
        /// <returns>True if the <see cref="JobData"/> is the current job and it is not hidden from the driver</returns>
        public bool CanDisplayJobToDriver(JobData job)
        {
            // Street hails are hidden only when the setting asks for it; a null job is never
            // shown.
            return job != null && (AppState.ConfigModules.VehicleSettings.JobSettings.DoNotShowStreetHails == false || job.IsStreetHail == false);
        }

        /// <summary>
        /// Indicates whether or not tolling should be enabled or suspended.
        /// </summary>
        public bool IsTollingEnabled { get; set; }

        /// <summary>
        /// Indicates if the MeterInfo announcements are enabled for the tablet's configuration.
        /// </summary>
        /// <remarks>If not, this indicates that the location announcements will be used instead.</remarks>
        public bool IsMeterInfoAnnouncementEnabled { get; set; }

        public bool IsPaymentProcessStarted { get; set; }

        public bool IsPinpadPaymentStarted { get; set; }

        private readonly PCLTimer _JobAndMessageQueueTimer;

        private readonly PCLTimer _JobOfferTimer;

        private readonly PCLTimer _SoftMeterStartOfFareAnnouncementTimer;

        private readonly PCLTimer _JobArrivalTimeTimer;

        private readonly PCLTimer _MeterOnBeaconTimer;

        private (bool IsSuccess, string Id2Hex, string Id3Hex) _LastMeterOnBeacon;

        /// <summary>
        /// Represents the frequency (ms) the device should play the Meter-On beacon tone.
        /// </summary>
        public double MeterOnBeaconDuration_ms
        {
            get { return this._MeterOnBeaconTimer.Period_ms; }
            set { this._MeterOnBeaconTimer.Period_ms = value; }
        }

        /// <summary>
        /// Indicates whether or not to play the Meter-On beacon
        /// </summary>
        public bool IsBeaconEnabled => this.MeterOnBeaconDuration_ms > 0;

        private (ushort JobIndex, bool IsCallOutVisible) _IsCallOutVisible;

        private JobData _SelectedActiveJob = null;

        /// <summary>
        /// Represents the job that the driver is currently managing
        /// </summary>
        /// <remarks>
        /// It tracks the 'current' job information, useful when multiple jobs are onboard, drivers can perform multiple services against the job, jobs can be abandoned, or force terminated
        /// - SelectedActiveJob is not same as CurrentJob
        /// - SelectedActiveJob can be reset for the current job at the start of each page change, and when the job is finalized
        /// - CurrentJob represents the next due pickup, and is an 'unsuspendable' data stack that is always at the beginning the of onboard jobs queue
        /// </remarks>
        public JobData SelectedActiveJob
        {
            get { return _SelectedActiveJob; }
            set { _SelectedActiveJob = value; }
        }

        public bool IsPassengerTipViewVisible { get; private set; }

        public void PersistJob(ulong jobNumber)
        {
            // Searches onboard, then offline, then completed jobs, and persists only the first
            // collection holding the number. If none holds it, nothing is saved.
            if (OnboardJobs.Any(x => x.JobNumber == jobNumber))
                PersistOnboardJobs();
            else if (_OfflineJobs.Any(x => x.JobNumber == jobNumber))
                PersistOfflineJobs();
            else if (CompletedJobs.Any(x => x.Value.JobNumber == jobNumber))
                PersistCompletedJobs();
        }

        public void PersistJob(int jobIndex)
        {
            if (OnboardJobs.Any(x => x.JobIndex == jobIndex))
                PersistOnboardJobs();
            else if (_OfflineJobs.Any(x => x.JobIndex == jobIndex))
                PersistOfflineJobs();
            else if (CompletedJobs.Any(x => x.Value.JobIndex == jobIndex))
                PersistCompletedJobs();
        }

        public void PersistOnboardJobs()
        {
            // Storing the onboard queue also raises OnboardJobStateChanged, which the offline and
            // completed saves do not do.
            AppState.Storage.OnboardJobs = _OnboardJobs;
            OnboardJobStateChanged?.Invoke(this, new EventArgs());
        }

        public void PersistCompletedJobs()
        {
            AppState.Storage.CompletedJobs = CompletedJobs;
        }

        public void PersistOfflineJobs()
        {
            AppState.Storage.OfflineJobs = _OfflineJobs;
        }

        public bool IsOnJobOffer()
        {
            return _JobOffer.HasData();
        }

        public bool IsOnJobOffer([NotNullWhen(true)] out JobData jobOffer)
        {
            return _JobOffer.HasData(out jobOffer);
        }

        public void RaiseCurrentJobChanged(JobChangeReason jobChangeReason = JobChangeReason.Unspecified)
        {
            TryGetCurrentJob(out var job);

            var changeData = new JobChangeData()
            {
                Job = job,
                ChangeReason = jobChangeReason
            };

            CurrentJobChanged?.Invoke(this, changeData);

            if (jobChangeReason == JobChangeReason.JobFinalized)
            {
                // Finalizing a job also clears the pinpad-started flag, after subscribers have
                // seen the change.
                this.IsPinpadPaymentStarted = false;
            }

            if (jobChangeReason == JobChangeReason.MeterOff && AppState.SettlementWeb.IsDriverShiftDataReportingEnabled)
            {
                // With no current job, the diagnostic is stored under an empty trip id.
                var tripId = job?.TripId ?? Guid.Empty;
                try
                {
                    // A failure to save diagnostics is reported as a warning and never stops the
                    // job change from completing.
                    AppState.Storage.SaveMeterDiagnostic(tripId, AppState.SoftMeter?.GetDiagnosticsDictionaryList());
                }
                catch
                {
                    AppState.AppAnalytics.ReportWarning(AppAnalyticsEvent.SettlementService, $"Failed to persist meter diagnostic information - {tripId}", null);
                }
            }
        }

        #region CoverJobManager

        public void RequestManualCoverJob(int jobIndex)
        {
            // A detected auto-clicker policy violation stops the request before any wait is
            // recorded or request sent, so no cover-job wait starts.
            if (AppState.IsViolatingAutoClickerPolicy)
            {
                AppState.Messages.DisplayImmediateNotification("", "Please remove auto-clicker applications and turn off Accessibility Services to request a Trip", -1, PriorityMessageType.None);
                Logger.LogInformation("AccessibiliyService", "RequestManualCoverJob: Accessibility Service detected");
                return;
            }
            // The wait is recorded before the request goes out, so a fast response cannot arrive
            // while no wait is set.
            SetCoverJobWait(jobIndex);

            _ManualCoverJobState = new ExpectingAJobState(jobIndex);

            AppState.CommsUdp.SendManualCoverRequest(jobIndex);
        }
        /// <summary>
        /// Accepted by driver, but response is not guaranteed.
        /// </summary>
        /// <param name="jobIndex"></param>
        public void SetCoverJobWait(int jobIndex)
        {
            // Overwrites any earlier timestamp for the same index, so requesting the same job
            // again restarts its 30 second window.
            _CoverJobRequestHistory[jobIndex] = DateTime.UtcNow;
        }

        public void ReleaseCoverJobWait(int jobIndex)
        {
            _CoverJobRequestHistory.TryRemove(jobIndex);
        }

        public bool IsCoverJobWaitSet()
        {
            // A cover-job wait counts as set if any request was made less than 30 seconds ago;
            // entries are never pruned here, so older ones simply stop counting once they pass the
            // expiry rather than being removed.
            return _CoverJobRequestHistory.Values.Any(x => (DateTime.UtcNow - x).TotalSeconds < _CoverJobLockExpirySeconds);
        }

        public bool IsCoverJobWaitSet(int jobIndex)
        {
            if (_CoverJobRequestHistory.Keys.Contains(jobIndex))
            {
                // Expiry is measured from the time the request was recorded, so a job requested 31
                // seconds ago no longer blocks anything even if no response or release has
                // arrived.
                return (DateTime.UtcNow - _CoverJobRequestHistory[jobIndex]).TotalSeconds < _CoverJobLockExpirySeconds;
            }
            return false;
        }

        public void SetLastGpsRingBidTime_Utc(int millisecondsDelay)
        {
            // The stored time can lie in the future by the given delay.
            _LastGpsRingBid_Utc = DateTime.UtcNow.AddMilliseconds(millisecondsDelay);
        }

        #endregion

        private PrintBytesHelper _PrintHelper;
        private const int _eReceipt_CharactersPerLine = 30;

        #region Cover Jobs

        private ExpectingAJobState _AwaitingWonCoverJobState;

        private ExpectingAJobState _ManualCoverJobState;

        #endregion Cover Jobs

        public event EventHandler QueryOnActiveTripRaised;
    } // end class JobState
} // end namespace
