/*
 * Runs a software taxi meter as a singleton. The fare is kept on a stack of fare components, one
 * pushed each time a different tariff is applied, with the newest on top. Location updates feed
 * distance and time into the top component. A one-second watchdog tick adds waiting time, journey
 * time and time billed while GPS fixes stop arriving. Fare, extras and totals are sums over all
 * components, rounded down to the tariff's drop interval. RefreshMeterDisplay pushes changed
 * values to the current job, saves meter state to storage and raises DisplayedFareUpdated;
 * RestorMeterOn uses that saved state to rebuild a running meter. Every state change is serialized
 * through _UpdateLock.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using TaxiTabletUniversal.Core.Analytics.Enums;
using TaxiTabletUniversal.Core.Analytics.Extensions;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using static TaxiTabletUniversal.Core.ClientProtocol.Payload.MessagePacket;
using TaxiTabletUniversal.Core.ClientProtocol.Tolls;
using TaxiTabletUniversal.Core.ClientProtocol.Tolls.Interfaces;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.Entities;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.State
{
    public sealed partial class SoftMeter
    {
        #region Public Constants

        /// <summary>
        /// Setting Visibility to any of these values raises both SoftMeterVisibilityChanged and
        /// SoftMeterStateChanged, even when the value is unchanged.
        /// </summary>
        public enum SoftMeterVisibility { Collapsed, Minimized, Maximized }

        #endregion // Public Constants

        #region Singleton

        /// <summary>
        /// Created once at type initialization. The private constructor subscribes to location and
        /// job-change events, so the meter listens for them from its first access onward.
        /// </summary>
        public static SoftMeter Instance { get; } = new SoftMeter();

        #endregion // Singleton

        #region Public Events

        /// <summary>
        /// Carries FlagFallAndFare. RefreshMeterDisplay raises it only when the visible values
        /// changed; AddExtras raises it every time it is called.
        /// </summary>
        public event EventHandler<decimal> DisplayedFareUpdated;
        /// <summary>
        /// Carries FlagFallAndFare. Raised by RaiseSoftMeterStateChange and by the Visibility
        /// setter.
        /// </summary>
        public event EventHandler<decimal> SoftMeterStateChanged;
        public event EventHandler<bool> SoftMeterWaitingTimeStateChanged;
        public event EventHandler<bool> SoftMeterBillingStateChanged;
        public event EventHandler<bool> SoftMeterJourneyTimeStateChanged;
        public event EventHandler<SoftMeterVisibility> SoftMeterVisibilityChanged;

        #endregion // Public Events

        #region Private Variables

        private const string EventName = "SoftMeter";
        /// <summary>
        /// Seconds without a location update after which IsGpsLost becomes true. For example, a
        /// last update 6 s ago counts as lost; one 4 s ago does not.
        /// </summary>
        private const double _WatchdogAlertThreshold_s = 5;
        private readonly object _UpdateLock = new object();
        /// <summary>
        /// 7200 seconds. Restart compensation is offered only when the app was down for less than
        /// this.
        /// </summary>
        private readonly double _AppShutdownCompensationLimit_s = TimeSpan.FromHours(2).TotalSeconds;
        /// <summary>
        /// The top item is ActiveFareComponent (the current tariff) and the bottom item is
        /// OriginalFareComponent (the first tariff). Distance, time and fare totals are summed over
        /// every item, so earlier tariffs keep counting after a tariff change.
        /// </summary>
        private readonly ConcurrentStack<FareComponent> _FareComponents = new ConcurrentStack<FareComponent>();
        /// <summary>
        /// Debounce timer for extras count changes. AddExtras restarts it, SetTariff stops it, and
        /// MeterOff fires its callback early.
        /// </summary>
        private readonly PCLTimer _ExtrasCountChangeTimer;
        /// <summary>
        /// Holds the last values pushed to the job and storage, so RefreshMeterDisplay can skip
        /// work when nothing visible has changed.
        /// </summary>
        private readonly VisibleFare _VisibleFare = new VisibleFare();
        /// <summary>
        /// Ticks every 1000 ms while the meter runs. Its running state is what IsRunning reports.
        /// </summary>
        private readonly PCLTimer _WatchDogTimer;
        /// <summary>
        /// Distance accumulated since waiting time was switched on. It is compared with
        /// DistanceToConsiderAsStopped to end waiting time automatically, and the IsWaitingTimeOn
        /// setter resets it.
        /// </summary>
        private decimal _DistanceTravelledDuringWaitingTime;
        /// <summary>
        /// Distance accumulated since time-off was switched on. It can auto-resume the meter, and
        /// the IsTimeOff setter resets it.
        /// </summary>
        private decimal _DistanceTravelledDuringTimeOff;
        /// <summary>
        /// DateTime.MaxValue means waiting time is not being clocked. The checks "now &gt;
        /// _LastWaitingTimeCheck" can never pass against it, so no seconds are added.
        /// </summary>
        private DateTime _LastWaitingTimeCheck = DateTime.MaxValue;
        /// <summary>
        /// Same MaxValue convention as _LastWaitingTimeCheck, here for journey time.
        /// </summary>
        private DateTime _LastJourneyTimeCheck = DateTime.MaxValue;
        private bool _IsCancelledFare;
        private bool _IsTimeOff;
        private bool _IsBillingOff;
        private bool _IsWaitingTimeOn;
        private bool _IsJourneyTimeOn;
        /// <summary>
        /// StandardExtras captured at the start of a burst of AddExtras calls.
        /// ExtrasCountChangeTimeout compares against it to decide whether anything changed overall.
        /// </summary>
        private decimal _StandardExtrasBeforeChange_Cents;
        private DateTime _StartTime;
        /// <summary>
        /// Time of the most recent location update, whether or not the meter was running. IsGpsLost
        /// measures from here.
        /// </summary>
        private DateTime _LastWatchdogPat;
        /// <summary>
        /// Time up to which lost-GPS billing time has already been added. This stops the same
        /// seconds being counted twice by the tick and by the IsBillingOff setter.
        /// </summary>
        private DateTime _LastWatchdogAlert;
        /// <summary>
        /// Set to 1 for a dispatched booking and 2 for a hail trip in MeterOn. Passed to the tariff
        /// schedule lookup.
        /// </summary>
        private int CurrentTripType;
        private GPSLocation _LastKnownGPSLocation;
        private MeterSetFare _SelectedSetFare;
        private SoftMeterVisibility _Visibility;

        #endregion // Private Variables

        #region Public Properties

        /// <summary>
        /// Any change resets the time-off distance. While the meter runs, switching time off stops
        /// both waiting and journey clocks (flushing their seconds), and switching it back on
        /// restarts journey time. Analytics are reported when a current job exists.
        /// </summary>
        public bool IsTimeOff
        {
            get { return _IsTimeOff; }
            set
            {
                if (_IsTimeOff != value)
                {
                    _IsTimeOff = value;
                    _DistanceTravelledDuringTimeOff = 0.0m;

                    if (IsRunning)
                    {
                        if (value)
                        {
                            // Turning waiting time off makes its setter switch journey time on.
                            // The next line must therefore come after it, or journey time would
                            // keep running during time-off.
                            IsWaitingTimeOn = false;
                            IsJourneyTimeOn = false;
                        }
                        else
                        {
                            IsJourneyTimeOn = true;
                        }
                    }

                    if (AppState.Jobs.TryGetCurrentJob(out var currentJob))
                    {
                        AppState.AppAnalytics.Report(value ? AppAnalyticsEvent.TimeOffOn : AppAnalyticsEvent.TimeOffOff, currentJob);
                    }
                }
            }
        }

        /// <summary>
        /// When true, and GPS is not lost, location updates add no distance or time to the fare.
        /// </summary>
        public bool IsDistanceOff { get; set; } = false;

        /// <summary>
        /// While the meter runs, turning billing off flushes pending waiting and journey seconds
        /// into the active component, plus lost-GPS time not yet billed. Turning billing on
        /// restarts the clocks from now, so the paused interval is never billed. The watchdog adds
        /// nothing while billing is off.
        /// </summary>
        public bool IsBillingOff
        {
            get { return _IsBillingOff; }
            set
            {
                if (_IsBillingOff != value)
                {
                    _IsBillingOff = value;

                    if (IsRunning)
                    {
                        DateTime now = DateTime.UtcNow;

                        if (value)
                        {
                            // Last known time lost gps, accumulate time from last to the point we lost gps.
                            if (now > _LastWaitingTimeCheck)
                            {
                                ActiveFareComponent.WaitingTime += (decimal)(now - _LastWaitingTimeCheck).TotalSeconds;
                            }
                            if (now > _LastJourneyTimeCheck)
                            {
                                ActiveFareComponent.JourneyTime += (decimal)(now - _LastJourneyTimeCheck).TotalSeconds;
                            }

                            // on lost gps connection, add lost billing time since last watchdog heart beat
                            if (IsGpsLost && !IsTimeOff)
                            {
                                // Bills only the seconds after whichever is later: the last
                                // location update or the last lost-GPS accounting. For example,
                                // last update at 10:00:00, last tick accounting at 10:00:07 and
                                // now 10:00:09 gives 2 s, because the tick already covered the
                                // first 7 s.
                                var lostBillingTime_s = (_LastWatchdogPat > _LastWatchdogAlert) ?
                                                        (decimal)(now - _LastWatchdogPat).TotalSeconds : (decimal)(now - _LastWatchdogAlert).TotalSeconds;
                                ActiveFareComponent.BillableTime_LostGps_Unreconciled += lostBillingTime_s;
                            }
                        }
                        else
                        {
                            // When we turn billing back on reset the accumulative check times to ensure they are not huge timespans
                            _LastWatchdogAlert = now;
                            // Resetting to now, rather than keeping the old check time, keeps the
                            // billing-off period out of waiting time.
                            _LastWaitingTimeCheck = _IsWaitingTimeOn ? now : DateTime.MaxValue;

                            // Writes the field directly instead of the property. No journey
                            // seconds are flushed and no event is raised; journey time simply runs
                            // only when neither time-off nor waiting is on.
                            _IsJourneyTimeOn = !IsTimeOff && !IsWaitingTimeOn;
                            _LastJourneyTimeCheck = _IsJourneyTimeOn ? now : DateTime.MaxValue;
                        }
                    }

                    SoftMeterBillingStateChanged?.Invoke(this, _IsBillingOff);
                }
            }
        }
        /// <summary>
        /// These steps do not check IsRunning. Switching on starts the waiting clock and stops
        /// journey time. Switching off adds the seconds since the last check (the watchdog moves
        /// that check forward each tick) and restarts journey time. For example, a check at
        /// 12:00:40 and switch-off at 12:00:45 adds 5 s.
        /// </summary>
        public bool IsWaitingTimeOn
        {
            get { return _IsWaitingTimeOn; }
            set
            {
                if (_IsWaitingTimeOn != value)
                {
                    _IsWaitingTimeOn = value;
                    _DistanceTravelledDuringWaitingTime = 0.0m;

                    if (value)
                    {
                        _LastWaitingTimeCheck = DateTime.UtcNow;
                        IsJourneyTimeOn = false;
                    }
                    else
                    {
                        var now = DateTime.UtcNow;
                        if (now > _LastWaitingTimeCheck)
                        {
                            ActiveFareComponent.WaitingTime += (decimal)(now - _LastWaitingTimeCheck).TotalSeconds;
                        }

                        _LastWaitingTimeCheck = DateTime.MaxValue;
                        IsJourneyTimeOn = true;
                    }

                    SoftMeterWaitingTimeStateChanged?.Invoke(this, _IsWaitingTimeOn);
                }
            }
        }

        /// <summary>
        /// Switching on starts the journey clock from now. Switching off adds the seconds since the
        /// last tick or start to the active component and parks the check time at MaxValue.
        /// </summary>
        public bool IsJourneyTimeOn
        {
            get { return _IsJourneyTimeOn; }
            set
            {
                if (_IsJourneyTimeOn != value)
                {
                    _IsJourneyTimeOn = value;

                    if (value)
                    {
                        _LastJourneyTimeCheck = DateTime.UtcNow;
                    }
                    else
                    {
                        var now = DateTime.UtcNow;
                        if (now > _LastJourneyTimeCheck)
                        {
                            ActiveFareComponent.JourneyTime += (decimal)(now - _LastJourneyTimeCheck).TotalSeconds;
                        }

                        _LastJourneyTimeCheck = DateTime.MaxValue;
                    }

                    SoftMeterJourneyTimeStateChanged?.Invoke(this, _IsJourneyTimeOn);
                }
            }
        }
        public SoftMeterVisibility Visibility
        {
            get { return _Visibility; }
            set
            {
                _Visibility = value;
                SoftMeterVisibilityChanged?.Invoke(this, _Visibility);

                // trigger mpd update after setting visibility
                SoftMeterStateChanged?.Invoke(this, FlagFallAndFare);
            }
        }
        /// <summary>
        /// True only between StartSoftMeter, which starts the watchdog, and MeterOff, which stops
        /// it.
        /// </summary>
        public bool IsRunning => _WatchDogTimer.IsRunning;
        public bool IsVisible => IsRunning;
        public bool IsInvisible => !IsVisible;
        /// <summary>
        /// Before any location update, _LastWatchdogPat is DateTime's default value, so this
        /// reports lost.
        /// </summary>
        public bool IsGpsLost => (DateTime.UtcNow - _LastWatchdogPat).TotalSeconds > _WatchdogAlertThreshold_s;
        /// <summary>
        /// Null, zero or negative prices all count as no set fare.
        /// </summary>
        public bool IsSetFareSelected => _SelectedSetFare?.Price > 0;
        public bool IsManualTariffSelected => ActiveFareComponent?.WasManuallySelected ?? false;
        public int TariffId => ActiveFareComponent?.Tariff.TariffId ?? 0;
        public int TariffNumber => ActiveFareComponent?.Tariff.TariffNumber ?? 0;
        public SoftMeterTariff CurrentTariff => ActiveFareComponent?.Tariff;
        /// <summary>
        /// Precedence is set fare, then a fixed-price job, then the tariff number padded to two
        /// digits (tariff 3 shows as "03").
        /// </summary>
        public string TariffNumberText => IsSetFareSelected ? "Set" : (AppState.Jobs.TryGetCurrentJob(out var currentJob) && currentJob.IsFixedPrice) ? "Fix" : TariffNumber.ToString("D2");
        /// <summary>
        /// Summed over every component, so distance travelled under earlier tariffs stays in the
        /// total.
        /// </summary>
        public decimal FareDistance => _FareComponents.Sum(x => x.FareDistance);
        public decimal FareTime => _FareComponents.Sum(x => x.FareTime);
        public decimal TotalDistance => _FareComponents.Sum(x => x.TotalDistance);
        public decimal WaitingTime => _FareComponents.Sum(x => x.WaitingTime);
        public decimal JourneyTime => _FareComponents.Sum(x => x.JourneyTime);
        public MeterSetFare[] SetFareList => AppState.ConfigModules.MeterSetFaresModule.SetFares;
        public ImmutableArray<MeterSpecialExtra> SpecialExtrasList { get; private set; } = ImmutableArray.ToImmutableArray(Array.Empty<MeterSpecialExtra>());
        public ImmutableArray<MeterSpecialExtra> AvailableSpecialExtrasList { get; private set; } = ImmutableArray.ToImmutableArray(Array.Empty<MeterSpecialExtra>());
        public ImmutableDictionary<int, SoftMeterTariff> Tariffs { get; private set; } = ImmutableDictionary<int, SoftMeterTariff>.Empty;
        public ImmutableArray<SoftMeterTariff> AvailableTariffs { get; private set; } = ImmutableArray<SoftMeterTariff>.Empty;

        /// <summary>
        /// Uses the job's fleet sequence number when the job packet carries one, otherwise the
        /// vehicle's primary one. It feeds the tariff lookups in MeterOn.
        /// </summary>
        private int FleetSequenceNumber
        {
            get
            {
                if (AppState.Jobs.TryGetCurrentJob(out var currentJob) && currentJob.JobPacket.HasFleetSequenceNumber)
                {
                    return currentJob.JobPacket.FleetSequenceNumber;
                }
                else
                {
                    return AppState.Vehicle.PrimaryFleetSequenceNumber;
                }
            }
        }
        /// <summary>
        /// Precedence is a fixed-price job, then a selected set fare, then the metered fare. Only
        /// the metered case adds flag fall; the other two use the price as is.
        /// </summary>
        public decimal FlagFallAndFare
        {
            get
            {
                decimal flagFallAndFare;
                if (AppState.Jobs.TryGetCurrentJob(out var currentJob) && currentJob.IsFixedPrice)
                {
                    flagFallAndFare = currentJob.FixedPriceCents;
                }
                else if (IsSetFareSelected)
                {
                    flagFallAndFare = _SelectedSetFare?.Price ?? 0;
                }
                else
                {
                    flagFallAndFare = FareTruncated + FlagFall;
                }
                return flagFallAndFare;
            }
        }
        /// <summary>
        /// Sums every extra type, while SpecialAndManualExtras below keeps only special extras that
        /// are not in the running fare.
        /// </summary>
        public decimal Extras => StandardExtras + SpecialExtras + ManualExtraCents + ExtendedExtraCents + ReturnToBoundaryFeeCents;
        public decimal SpecialAndManualExtras => SpecialExtrasManuallySelectable + ManualExtraCents + ExtendedExtraCents + ReturnToBoundaryFeeCents;
        /// <summary>
        /// Returns the top of the stack. When the stack is empty it returns a new component that is
        /// not stored, so writes through it (for example WaitingTime +=) are discarded instead of
        /// throwing. The null-conditional reads below therefore never see null.
        /// </summary>
        private FareComponent ActiveFareComponent
        {
            get
            {
                _FareComponents.TryPeek(out FareComponent activeFareComponent);

                return activeFareComponent ?? new FareComponent();
            }
        }

        /// <summary>
        /// A ConcurrentStack enumerates from top to bottom, so its last element is the first
        /// component pushed, which is the original tariff.
        /// </summary>
        private FareComponent OriginalFareComponent => _FareComponents.LastOrDefault() ?? new FareComponent();
        /// <summary>
        /// Each component carries its own Extras, so extras added under an earlier tariff remain
        /// counted.
        /// </summary>
        public decimal StandardExtras => _FareComponents.Sum(x => x.Extras);
        /// <summary>
        /// Confirmed items of type Extra without a Tag. Tagged items are itemised separately as
        /// extended extras in SetItemizedExtras.
        /// </summary>
        public decimal SpecialExtras => SpecialExtrasList.Where(x => x.Type == ExtraType.Extra && x.IsConfirmed && x.Tag == null).Sum(x => x.Price);
        public decimal SpecialExtrasInFare => SpecialExtrasList.Where(x => x.Type == ExtraType.Extra && x.IncludeInRunningFare && x.IsConfirmed && x.Tag == null).Sum(x => x.Price);
        /// <summary>
        /// Applies no Type filter, so confirmed, untagged levies that are not in the running fare
        /// are counted here as well.
        /// </summary>
        public decimal SpecialExtrasManuallySelectable => SpecialExtrasList.Where(x => !x.IncludeInRunningFare && x.IsConfirmed && x.Tag == null).Sum(x => x.Price);
        public decimal Levies => SpecialExtrasList.Where(x => x.Type == ExtraType.Levy && x.IsConfirmed).Sum(x => x.Price);
        public decimal LeviesInFare => SpecialExtrasList.Where(x => x.Type == ExtraType.Levy && x.IncludeInRunningFare && x.IsConfirmed).Sum(x => x.Price);
        /// <summary>
        /// The current job's toll, or zero when there is no current job. MeterTotals converts this
        /// value to cents.
        /// </summary>
        public decimal Tolls
        {
            get
            {
                if (AppState.Jobs.TryGetCurrentJob(out var currentJob))
                {
                    return currentJob.Toll;
                }
                return decimal.Zero;
            }
        }
        /// <summary>
        /// Each component's waiting seconds are priced at that component's own tariff rate.
        /// </summary>
        public decimal WaitingTimeCharge => _FareComponents.Sum(x => x.WaitingTime * x.Tariff.WaitingTimeRate);
        /// <summary>
        /// Rounds down to the active tariff's drop interval. For example, a charge of 437 with an
        /// interval of 10 gives 430.
        /// </summary>
        public decimal WaitingTimeChargeTruncated => decimal.Truncate(WaitingTimeCharge / DropInterval) * DropInterval;
        public decimal JourneyTimeCharge => _FareComponents.Sum(x => x.JourneyTime * x.Tariff.JourneyTimeRate);
        /// <summary>
        /// Set by code outside this file. Restored from saved state on restart and reset to zero on
        /// a fresh start.
        /// </summary>
        public int ReturnToBoundaryFeeCents { get; set; }
        public int ExtendedExtraCents { get; set; }
        public int ManualExtraCents { get; set; }
        public decimal StandardExtraRate => ActiveFareComponent?.Tariff.ExtraRate ?? 0;
        private FareComponent FlagFallFareComponent
        {
            get
            {
                // normally we use the active tariff for flagfall, but if the config is enabled we keep the original (first set) tariff for flagfall.
                return AppState.ConfigModules.VehicleSettings.MeterSettings.SoftMeterCalculateFareFromTimeOfTariffChange ? OriginalFareComponent : ActiveFareComponent;
            }
        }

        public decimal FlagFall => FlagFallFareComponent.FlagFall;
        public decimal FlagFallDistance => FlagFallFareComponent.FlagFallDistance_Applied;
        public decimal FlagFallTime => FlagFallFareComponent.FlagFallTime_Applied;
        /// <summary>
        /// Splits FareTruncated three ways. The distance charge is capped at the fare, waiting is
        /// the untruncated waiting charge, and time gets the remainder, floored at zero. For
        /// example, a fare of 1000 with distance 700 and waiting 150 gives time 150. With distance
        /// 1200 it gives distance 1000 and time 0.
        /// </summary>
        private FareContributionComponents MeterCalculatedFareComponents
        {
            get
            {
                FareContributionComponents fareContribComponents;
                fareContribComponents.DistanceChargeCents = Math.Min(FareTruncated, _FareComponents.Sum(x => x.Tariff.ComputeDistanceFare(x.FareDistance)));
                fareContribComponents.WaitingTimeChargeCents = _FareComponents.Sum(x => x.WaitingTime * x.Tariff.WaitingTimeRate);
                fareContribComponents.TimeChargeCents = Math.Max(FareTruncated - fareContribComponents.DistanceChargeCents - fareContribComponents.WaitingTimeChargeCents, Decimal.Zero);

                return fareContribComponents;
            }
        }

        /// <summary>
        /// With SoftMeterCalculateFareFromTimeOfTariffChange on, each component is priced by its
        /// own tariff and the prices are added. Otherwise all quantities are pooled and priced at
        /// the active tariff. For example, 2 km under tariff 1 followed by 3 km under tariff 2 is
        /// priced as 5 km at tariff 2.
        /// </summary>
        private decimal FareInternal
        {
            get
            {
                if (AppState.ConfigModules.VehicleSettings.MeterSettings.SoftMeterCalculateFareFromTimeOfTariffChange)
                {
                    return _FareComponents.Sum(x => x.ComputeFare());
                }
                else
                {
                    var fareDistance = _FareComponents.Sum(x => x.FareDistance);
                    var fareTime = _FareComponents.Sum(x => x.FareTime);
                    var waitingTime = _FareComponents.Sum(x => x.WaitingTime);
                    var journeyTime = _FareComponents.Sum(x => x.JourneyTime);

                    return (ActiveFareComponent?.ComputeFare(waitingTime, journeyTime, fareTime, fareDistance) ?? decimal.Zero);
                }
            }
        }

        /// <summary>
        /// Never below 1, so the division in FareTruncated cannot be by zero.
        /// </summary>
        private decimal DropInterval => Math.Max(1, ActiveFareComponent?.Tariff.DropInterval ?? 1);

        /// <summary>
        /// Rounds the internal fare down to a whole number of drop intervals. For example, 1237.6
        /// with an interval of 10 gives 1230.
        /// </summary>
        public decimal FareTruncated
        {
            get
            {
                var dropInterval = DropInterval;
                return decimal.Truncate(FareInternal / dropInterval) * dropInterval;
            }
        }

        /// <summary>
        /// Builds a new MeterFares on every read. A cancelled fare carries only distance and
        /// waiting time. A fixed or set fare has zero flag fall and a price with included levies,
        /// tolls and possibly extras taken out. A metered fare carries the full distance, time and
        /// waiting breakdown. Itemised lists are filled only for positive tolls, extras and levies.
        /// </summary>
        public MeterFares MeterTotals
        {
            get
            {
                var meterTotals = new MeterFares
                {
                    TotalDistanceMeters = TotalDistance,
                    WaitingTimeSeconds = WaitingTime,
                };

                if (!_IsCancelledFare)
                {
                    meterTotals.ChargesCents = SpecialExtrasInFare + ReturnToBoundaryFeeCents;
                    meterTotals.ExtrasCents = IsSetFareSelected ? 0.0m : Extras;
                    meterTotals.LeviesCents = Levies;

                    var hasCurrentJob = AppState.Jobs.TryGetCurrentJob(out var currentJob);

                    // fixed price always supersedes any set tariff
                    if (hasCurrentJob && (currentJob.IsFixedPrice || IsSetFareSelected))
                    {
                        meterTotals.FlagFallCents = 0.0m;
                        // When both a set fare and a fixed price are present, this line takes the
                        // set fare price.
                        meterTotals.FareCents = IsSetFareSelected ? (_SelectedSetFare?.Price ?? 0) : currentJob.FixedPriceCents;

                        // Deductions are made only for fixed-price or driver-set-fare jobs.
                        // Otherwise the price is reported in full.
                        if (currentJob.IsFixedPrice || currentJob.IsDriverSetFare)
                        {
                            if (IsFixedPriceInclusiveLevies(currentJob))
                            {
                                meterTotals.FareCents -= AppState.SoftMeter.Levies;
                            }

                            if (IsFixedPriceInclusiveTolls(currentJob))
                            {
                                // The job toll is in currency units, so it is converted to cents
                                // before being subtracted from the cents fare.
                                meterTotals.FareCents -= Money.DecimalToCents(currentJob.Toll, AppState.CurrentCulture);
                            }

                            if (currentJob.BreakdownExtrasFromFixedPrice)
                            {
                                // Extras are treated as part of the fixed price and split out of
                                // it. The clamp stops extras larger than the price from producing
                                // a negative fare.
                                meterTotals.FareCents -= meterTotals.ExtrasCents;
                                if (meterTotals.FareCents < Decimal.Zero)
                                {
                                    meterTotals.FareCents = Decimal.Zero;
                                }
                            }
                            else
                            {
                                // Extras and charges are considered absorbed by the fixed price,
                                // so they are reported as zero and the itemised extras are skipped
                                // below.
                                meterTotals.ChargesCents = Decimal.Zero;
                                meterTotals.ExtrasCents = Decimal.Zero;
                            }
                        }
                    }
                    else
                    {
                        var fareContrib = MeterCalculatedFareComponents;

                        meterTotals.FlagFallCents = FlagFall;
                        meterTotals.FareCents = FareTruncated;
                        meterTotals.FareDistanceContributionCents = fareContrib.DistanceChargeCents;
                        meterTotals.FareTimeContributionCents = fareContrib.TimeChargeCents;
                        meterTotals.WaitingTimeContributionCents = fareContrib.WaitingTimeChargeCents;
                        meterTotals.FareDistanceMeters = FareDistance;
                        meterTotals.FareTimeSeconds = FareTime;
                    }

                    // Tolls are itemised only when there is a current job and a positive toll.
                    if (currentJob != null && Tolls > decimal.Zero)
                    {
                        meterTotals.TollCents = Money.DecimalToCents(Tolls, AppState.CurrentCulture);
                        SetItemizedTolls(meterTotals: meterTotals, currentJob: currentJob);
                    }

                    if (meterTotals.ExtrasCents > decimal.Zero)
                    {
                        SetItemizedExtras(meterTotals: meterTotals);
                    }

                    if (meterTotals.LeviesCents > decimal.Zero)
                    {
                        SetItemizedLevies(meterTotals: meterTotals);
                    }
                }

                return meterTotals;
            }
        }

        /// <summary>
        /// Set from the job on a fresh start, or from saved state on restore.
        /// </summary>
        public bool HideSoftmeterFareDisplay { get; private set; } = false;

        /// <summary>
        /// Rebuilds the whole MeterTotals on each read.
        /// </summary>
        public decimal TotalFixedPriceCents => MeterTotals.TotalCents;

        /// <summary>
        /// Requires the fleet setting, plus a current job that is multi-hire, a shared ride, or has
        /// no finalized payments. Only then does the toll file's pending crossed gantry decide.
        /// </summary>
        public bool IsAllowManualAddMissingToll
        {
            get
            {
                if (AppState.CityFleetSettings.IsAllowManualAddMissingToll
                    && AppState.Jobs.TryGetCurrentJob(out var currentJob)
                    && (currentJob.IsMultiHire || currentJob.IsSharedRide || currentJob.FinalizedPaymentsCount.Equals(0)))
                {
                    return AppState.ConfigModules.TollPricingFile.HasPendingCrossedGantry;
                }
                return false;
            }
        }

        public bool IsTollSelectionVisible { get; set; }
        #endregion // Public Properties

        #region Constructors

#pragma warning disable 169
        /// <summary>
        /// Subscribes to events before creating the timers. Neither timer is started here;
        /// StartSoftMeter starts the watchdog and AddExtras starts the extras timer.
        /// </summary>
        private SoftMeter()
        {
            AppState.Location.LocationChanged += Location_LocationChanged;
            AppState.Jobs.CurrentJobChanged += Jobs_CurrentJobChanged;

            _WatchDogTimer = new PCLTimer(WatchdogTimer_Tick, 1000);
            // ExtrasCountChangeTimeout is the callback. The existing inline note gives the 3000 ms
            // window.
            _ExtrasCountChangeTimer = new PCLTimer(null, ExtrasCountChangeTimeout, 3000 /*How long do they have to make changes*/, 1);
        }
#pragma warning restore

        #endregion // Constructors

        #region Public Methods

        /// <summary>
        /// Lets callers force listeners to redraw with the current FlagFallAndFare without waiting
        /// for a fare change.
        /// </summary>
        public void RaiseSoftMeterStateChange()
        {
            SoftMeterStateChanged?.Invoke(this, FlagFallAndFare);
        }

        /// <summary>
        /// Does nothing while the meter runs. Saved state is reused only for the same positive job
        /// number with at least one component; otherwise a fresh meter starts with the job packet's
        /// tariff. For example, job 0 never restores because the number check fails.
        /// </summary>
        public void RestorMeterOn(JobData jobData)
        {
            lock (_UpdateLock)
            {
                if (!IsRunning)
                {
                    var lastSoftMeterState = AppState.Storage.LastSoftMeterState;

                    if (jobData.JobNumber > 0 && jobData.JobNumber == lastSoftMeterState.JobNumber
                        && lastSoftMeterState.FareComponents != null && !lastSoftMeterState.FareComponents.IsEmpty)
                    {
                        // The saved components come newest first, which is the order
                        // StartSoftMeter expects.
                        StartSoftMeter(lastSoftMeterState.FareComponents.ToArray(), lastSoftMeterState.HideSoftmeterFareDisplay, lastSoftMeterState.SetFare, lastSoftMeterState.SpecialExtras, lastSoftMeterState.ReturnToBoundaryFeeCents, lastSoftMeterState.ExtendedExtraCents);
                        // Not awaited, so the restore returns while the compensation may still be
                        // waiting for a GPS fix.
                        _ = CheckMeterCompensationWhileShutDownAsync(jobData, lastSoftMeterState);

                        AppState.ConfigModules.TollPricingFile.Restore(new List<ITollEvent>(jobData.TollEvents));
                        AppState.AppAnalytics.InitAppAnalytic();
                        AppState.AppAnalytics.Report(AppAnalyticsEvent.MeterOnRestored, jobData);
                    }
                    else
                    {

                        // Count may be null when no components were saved; string.Concat treats a
                        // null element as empty.
                        var logMsg = new string[] { "Unable to restore meter state for job: ", jobData.JobNumber.ToString(), ". Saved meter data: Job #",
                                                    lastSoftMeterState.JobNumber.ToString(), ", FareComponents: ", lastSoftMeterState.FareComponents?.Count.ToString() };
                        var logMsgString = string.Concat(logMsg);

                        MeterOn(tariff: jobData.JobPacket.SoftMeterTariff, wasManuallySelected: false);

                        Logger.LogWarning(EventName, logMsgString);
                    }
                }
            }
        }

        /// <summary>
        /// Compares the saved state time with now. For gaps of 0–7200 s it waits for an accurate
        /// fix, estimates distance as the straight line between the saved and current positions,
        /// adds distance and time to the active component, and asks the driver whether to apply the
        /// estimate. For example, a 600 s gap and a 3 km straight line are both added as unapplied
        /// compensation.
        /// </summary>
        private async Task CheckMeterCompensationWhileShutDownAsync(JobData jobData, Core.SoftMeterStateObject lastSoftMeterState)
        {
            // Find time app has been inactive and compute fare difference if there was a time lost.
            double lostTime_s = TimeSpan.FromTicks(DateTime.UtcNow.Ticks - lastSoftMeterState.SystemTime_UTC.Ticks).TotalSeconds;
            if (lostTime_s > 0 && lostTime_s < _AppShutdownCompensationLimit_s)
            {
                var currentGpsLocation = AppState.Location.Current.GpsLocation;
                // At most 15 waits of 2000 ms. The loop stops early once the fix is accurate or
                // the job's meter stops.
                for (var i = 0; i < 15 && !currentGpsLocation.IsGeoAccurate && jobData.IsMeterRunning; i++)
                {
                    // Wait 30 seconds for a better fix
                    await Task.Delay(2000);

                    currentGpsLocation = AppState.Location.Current.GpsLocation;
                }

                // Find estimated distance compensation
                decimal distanceCompensation_m = (lastSoftMeterState.GpsLocation.IsGeoAccurate && currentGpsLocation.IsGeoAccurate) ? (decimal)GPSLocation.GetDistanceMeters(lastSoftMeterState.GpsLocation, currentGpsLocation) : 0; // distance between the 2 gps locations

                // Add estimated distance and time while app was inactive.
                ActiveFareComponent.AddAppShutdownCompensation(distanceCompensation_m, (decimal)lostTime_s);

                if (ActiveFareComponent.HasUnappliedAppShutdownTime)
                {
                    // Offer to apply the estimated fare for the time the app was inactive to the fare total.
                    var message = "Apply fare estimate to meter total?";
                    var title = "Do you want to apply the estimated fare while the app was not running?\n" + Money.CentsToCurrencyString(ActiveFareComponent.UnappliedAppShutdownFare, AppState.CurrentCulture);
                    var messageResponses = new MessageResponse[] {
                            new MessageResponse(AppState.Language.No, BaseViewModel.Color_DefaultButton, () => { }),
                            new MessageResponse(AppState.Language.Yes, BaseViewModel.Color_Confirm, () => {ActiveFareComponent.ApplyAppShutdownEstimates();}),
                        };

                    AppState.Messages.DisplayImmediateNotification(message, title, msgResponses: messageResponses, checkArrived: false);
                }
            }
        }

        /// <summary>
        /// Prefers the current job's tariff when it has a tariff number, and then also takes the
        /// job's start-without-charge flag. Otherwise it uses the vehicle's configured tariff.
        /// </summary>
        public void MeterOn()
        {
            SoftMeterTariff tariff;

            if (AppState.Jobs.TryGetCurrentJob(out var currentJob) && currentJob.JobPacket.SoftMeterTariff.IsTariffNumberPresent)
            {
                tariff = currentJob.JobPacket.SoftMeterTariff;
                // Set before the meter starts, so IsRunning is false and the setter only stores
                // the flag and raises its event.
                IsBillingOff = currentJob.JobPacket.StartSoftmeterWithoutCharge;
            }
            else
            {
                tariff = AppState.ConfigModules.VehicleSettings.MeterSettings.SoftMeterTariff;
            }
            MeterOn(tariff: tariff, wasManuallySelected: false);
        }

        /// <summary>
        /// If the tariff does not allow starting, the job is still marked meter-on with no totals.
        /// Otherwise, when the tariff scheduler is configured, the scheduled tariff list replaces
        /// the given tariff; any failure falls back to the given tariff. A stopped meter then
        /// starts, while a running one changes tariff unless the tariff was picked manually.
        /// </summary>
        public void MeterOn(SoftMeterTariff tariff, bool wasManuallySelected, IList<RideShare> rideShares = null)
        {
            if (tariff.IsSoftMeterStartAllowed)
            {
                var jobStarted = false;
                // A nonzero module version enables the scheduler path; it is cleared later on any
                // scheduler failure.
                var tariffScheduledBooking = AppState.ConfigModules.TariffScheduleModuleVersion != 0;
                var fareComponentTariffNumber = 0;

                lock (_UpdateLock)
                {
                    if (tariffScheduledBooking)
                    {
                        int selectedTariffType = 0;
                        int tariffId = 0;

                        if (AppState.Jobs.TryGetCurrentJob(out var currentBookingJob) && currentBookingJob.IsDispatchedBooking)
                        {
                            // booking trip
                            CurrentTripType = 1;

                            selectedTariffType = currentBookingJob.JobPacket.TariffType;
                            tariffId = currentBookingJob.TariffId;
                        }
                        else
                        {
                            // hail trip
                            CurrentTripType = 2;

                            // A manual selection keeps type 0. Otherwise a current job that is not
                            // a dispatched booking supplies its tariff type, and no job gives 0.
                            selectedTariffType =
                               IsManualTariffSelected ?
                               selectedTariffType
                               : currentBookingJob?.JobPacket.TariffType ?? selectedTariffType;
                        }

                        var activeScheduledTariffIds = AppState.ConfigModules.TariffScheduleModule.GetScheduledTariffs(FleetSequenceNumber, CurrentTripType, selectedTariffType);
                        // An empty schedule list turns the scheduler path off and falls back to
                        // the given tariff.
                        tariffScheduledBooking = activeScheduledTariffIds.Any();

                        if (tariffScheduledBooking)
                        {
                            selectedTariffType = AppState.ConfigModules.TariffScheduleModule.SelectedTariffType;

                            // Hail trips start with id 0, so they take the schedule's default
                            // tariff id when one is present.
                            if (tariffId <= 0 && AppState.ConfigModules.TariffScheduleModule.IsDefaultTariffIdPresent)
                            {
                                tariffId = AppState.ConfigModules.TariffScheduleModule.DefaultTariffId;
                            }

                            // While running, or on a booking, a positive incoming tariff id
                            // overrides the scheduled choice. For example, a running tariff id 12
                            // is kept over a scheduled default of 7.
                            if (IsRunning || CurrentTripType == 1)
                            {
                                if ((tariff.TariffId > 0) && tariff.TariffId != tariffId)
                                {
                                    // Use the tariff number of the currently running tariff if applicable.
                                    tariffId = tariff.TariffId;
                                }
                            }

                            // Override the client selected tariff with scheduled tariff
                            try
                            {
                                Tariffs = AppState.ConfigModules.MeterNumberedTariffsModule.GetSupportedTariffs(FleetSequenceNumber, tariffId, activeScheduledTariffIds);
                                AvailableTariffs = Tariffs.Values.Where(x => AppState.Vehicle.MeetsConditions(x.JobConditions) || x.TariffId == tariffId)
                                                                .ToImmutableArray();

                                //make sure to mark the selected tariff
                                var tariffInTariffsAll = AvailableTariffs.Where(x => x.TariffId == tariffId)
                                                                         .FirstOrDefault();

                                if (tariffId > 0 && tariffInTariffsAll != null)
                                {
                                    tariff = tariffInTariffsAll;
                                }
                                else
                                {
                                    // Falls back to the lowest tariff number. The list is then
                                    // re-sorted by number, which the scheduled path does not
                                    // otherwise do.
                                    if (AvailableTariffs.OrderBy(smt => smt.TariffNumber).FirstOrDefault() is SoftMeterTariff defaultTariff)
                                    {
                                        tariff = defaultTariff;

                                        //need to have 'defaultTariff' selected in booking manager
                                        AvailableTariffs = AvailableTariffs.OrderBy(smt => smt.TariffNumber).ToImmutableArray();
                                    }
                                    else
                                    {
                                        Logger.LogWarning(EventName, "Please contact support - Update tariff configurations to enable tablet to pick tariff. Fallback to pre-tariff scheduler behavior");
                                        tariffScheduledBooking = false;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.LogException(EventName, "Please contact support - Issue on Tariff Schedule Configurations", ex);
                                tariffScheduledBooking = false;
                            }

                            //To check over use of scheduled tariff
                            if (tariffScheduledBooking)
                            {
                                AppState.AppAnalytics.Report(AppAnalyticsEvent.ScheduledTariff, activeScheduledTariffIds, Tariffs, AvailableTariffs, tariffId, selectedTariffType, AppState.ConfigModules.TariffScheduleModule.DefaultTariffType);
                            }
                        }
                        else
                        {
                            Logger.LogWarning(EventName, "Please contact support - No scheduled tariff applicable for trip. Fallback to pre-tariff scheduler behavior");
                        }
                    }

                    //To consider non scheduled tariff setup or scheduled tariff setup missing tariff from config json data
                    if (!tariffScheduledBooking)
                    {
                        Logger.LogWarning(EventName, "Tariff applied not based on tariff scheduler");

                        // An empty id list is passed, so tariffs are looked up without schedule
                        // restrictions.
                        Tariffs = AppState.ConfigModules.MeterNumberedTariffsModule.GetSupportedTariffs(FleetSequenceNumber, tariff.TariffId, new List<int>());
                        AvailableTariffs = Tariffs.Values.Where(x => AppState.Vehicle.MeetsConditions(x.JobConditions) || x.TariffId == tariff.TariffId)
                                                         .OrderBy(smt => smt.TariffNumber)
                                                         .ToImmutableArray();
                    }

                    if (tariff == null)
                    {
                        AppState.Messages.DisplayImmediateNotification(
                                           AppState.Language.Error,
                                           "Please contact support as there is no tariff that can be applied to this trip",
                                           -1, PriorityMessageType.Cross);
                    }
                    else if (!IsRunning)
                    {
                        // May replace the tariff's number with the fixed-price or driver-set-fare
                        // marker number.
                        fareComponentTariffNumber = GetFareComponentTariffNumber(tariff.TariffNumber);
                        StartSoftMeter(new FareComponent(tariff, wasManuallySelected, fareComponentTariffNumber));

                        jobStarted = true;
                    }
                    else
                    {
                        // Only allow changes to the tariff if it wasn't manually selected
                        if (!IsManualTariffSelected)
                        {
                            SetTariff(tariff, wasManuallySelected);
                        }
                    }
                }

                if (jobStarted)
                {
                    // Cleared before MeterTotals is built, so charges and fares are included in
                    // the start notification.
                    _IsCancelledFare = false;

                    // Called outside the lock, after the fare component exists, so the totals
                    // reflect the new meter.
                    AppState.Jobs.SetMeterOn(MeterStartType.InApp, fareComponentTariffNumber, false, MeterTotals, true, rideShares: rideShares, meterSuppliedTariffId: tariff.TariffId);
                }

                RefreshMeterDisplay();
            }
            else
            {
                // The meter itself is not started here; only the job is marked, with tariff 0 and
                // null totals.
                AppState.Jobs.SetMeterOn(MeterStartType.InApp, 0, false, null, false);
                AppState.AppAnalytics.Report(AppAnalyticsType.Warning, AppAnalyticsEvent.MeterOn.ToString(), $"Not allow SoftMeter to start as invalid tariff number {tariff.TariffNumber}, hence marked SetMeterOn with InApp method");
            }
        }

        /// <summary>
        /// Inside the lock it applies the job's boundary and extended extras, stops the watchdog,
        /// counts non-null fares, fires any pending extras notification and clears the time and
        /// billing modes. Afterwards it logs diagnostics for admins, sends the fixed-price
        /// breakdown and final totals to the job, resets scheduled tariffs and resets the set fare.
        /// </summary>
        public void MeterOff(bool cancelFare = false)
        {
            lock (_UpdateLock)
            {
                if (IsRunning)
                {
                    AppState.Jobs.TryApplyReturnToBoundaryOnCurrentJob();
                    AppState.Jobs.TryApplyMeterExtendedExtrasOnCurrentJob();

                    _WatchDogTimer.Stop();
                    // Recorded before MeterTotals is read, so a cancelled fare reports only
                    // distance and waiting time.
                    _IsCancelledFare = cancelFare;

                    if (!MeterTotals.IsNullFare)
                    {
                        // This counter is what the shift report shows as the lifetime number of
                        // trips.
                        AppState.Storage.AccumulatedSoftMeterJobCount++;
                    }

                    // if the extras count change timer is running (user changed extras count) artificially make it run its timeout
                    // function immediately to ensure it runs at least once (usually to send a notification)
                    if (_ExtrasCountChangeTimer.IsRunning)
                    {
                        _ExtrasCountChangeTimer.Stop();
                        // Run directly so the extras comparison happens while the job still
                        // reports its meter running, before TrySetMeterOff below.
                        ExtrasCountChangeTimeout();
                    }

                    // Force at the end to ensure that when a new job is started that it uses all default config settings
                    IsWaitingTimeOn = false;
                    IsJourneyTimeOn = false;
                    // The watchdog is already stopped, so this only resets the flag and raises the
                    // billing event.
                    IsBillingOff = false;
                }
            }
            RefreshMeterDisplay();

            #region Verbose logging (admins only) - Meter Off Data
            if (GlobalState.IsAdmin)
            {
                Logger.LogInformation(EventName, "Meter Off Diagnostics", new Dictionary<string, object>() { { "Data", GetDiagnostics(includeStartStopTime: true) } });
            }
            #endregion

            try
            {
                AppState.Jobs.TryUpdateFixedPriceBreakdownToPOC(MeterTotals);
            }
            catch (Exception ex)
            {
                AppState.AppAnalytics.Report(AppAnalyticsEvent.MeterOff, AppAnalyticsType.Warning, $"Exception: {ex.Message}");
            }
            AppState.Jobs.TrySetMeterOff(false, MeterTotals, 0);

            AppState.ConfigModules.TariffScheduleModule.ResetTariffs();

            // Selects whichever set fare has ID 0, or null when none does. Either way the
            // selection is no longer carried into the next trip.
            _SelectedSetFare = SetFareList.FirstOrDefault(x => x.ID == 0);
        }

        /// <summary>
        /// Quantity may be negative, and the count is floored at zero (count 1 with -3 gives 0).
        /// The fare event is raised directly. Storage and job totals follow on the next
        /// RefreshMeterDisplay that sees Extras change, such as the next watchdog tick.
        /// </summary>
        public void AddExtras(int quantity)
        {
            lock (_UpdateLock)
            {
                // if the timer isn't already running, keep track of the extras count before changes are made by client.
                // a driver could be changing quantity a few a times, we don't want to give them notification each time they
                // change the quantity. when configured the notification will happen once after they make the final change.
                if (!_ExtrasCountChangeTimer.IsRunning)
                {
                    // Only the first change in a burst records the baseline, so the notification
                    // reports the net change.
                    _StandardExtrasBeforeChange_Cents = StandardExtras;
                }

                // each time extras quantity changes (or extras change fails to remove for some reason)
                // restart the timer on the extras count change notification.
                _ExtrasCountChangeTimer.Restart(runInitial: false);

                ActiveFareComponent.ExtraCount = Math.Max(0, ActiveFareComponent.ExtraCount + quantity);
            }
            DisplayedFareUpdated?.Invoke(this, FlagFallAndFare);
        }

        /// <summary>
        /// Unknown ids are ignored, and lookup exceptions are logged rather than thrown.
        /// </summary>
        public void SetTariff(int tariffId, bool wasManuallySelected)
        {
            try
            {
                if (Tariffs.TryGetValue(tariffId, out var tariff) && tariff != null)
                {
                    SetTariff(tariff, wasManuallySelected);
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(nameof(AppState.SoftMeter), $"Error on set tariff Id: {tariffId}", ex);
            }
        }

        /// <summary>
        /// Pushes a new component only when the top one uses a different tariff id, so reapplying
        /// the same tariff keeps accumulating in place. Special extras are reset for the tariff,
        /// and the job, roof light and analytics are updated after the lock is released.
        /// </summary>
        public void SetTariff(SoftMeterTariff tariff, bool wasManuallySelected)
        {
            // Computed before the lock from the set-fare and fixed-price state, so the job and the
            // new component get the same number.
            var fareComponentTariffNumber = GetFareComponentTariffNumber(tariff.TariffNumber);

            lock (_UpdateLock)
            {
                if (!(_FareComponents.TryPeek(out var fareComponent) && fareComponent.Tariff.TariffId == tariff.TariffId))
                {
                    _FareComponents.Push(new FareComponent(tariff, wasManuallySelected, fareComponentTariffNumber));

                    // we only need to check flag fall if we added a new fare component
                    foreach (var fc in _FareComponents)
                    {
                        // Clears the flag-fall type on every component, so only the one chosen by
                        // FlagFallFareComponent decides it again.
                        fc.FlagFallType = FareComponent.FlagFallTypes.None;
                    }

                    //Flag fall uses either the current tariff or original depending upon the config option.
                    FlagFallFareComponent.CheckFlagFallType();

                    // A tariff with no waiting rate cannot charge waiting time, so waiting is
                    // switched off; that switches journey time on.
                    if (tariff.WaitingTimeRate == 0)
                    {
                        IsWaitingTimeOn = false;
                    }
                }

                ResetSpecialExtras(tariff);

                if (_ExtrasCountChangeTimer.IsRunning)
                {
                    // Stopped without running its callback, so count changes pending at this point
                    // produce no extras notification.
                    _ExtrasCountChangeTimer.Stop();
                }

                // auto release time off when changing tariff if the new tariff supports auto start
                if (IsTimeOff && AppState.Jobs.TryGetCurrentJob(out var currentJob) && currentJob.JobPacket.AllowStartSoftmeterBeforeArrive)
                {
                    IsTimeOff = false;
                }
            }

            RefreshMeterDisplay();

            AppState.Jobs.SetMeterSuppliedTariffOnCurrentJob(fareComponentTariffNumber, tariff.TariffId);
            AppState.Vehicle.RefreshRoofLight();
            AppState.AppAnalytics.Report(IsManualTariffSelected ? AppAnalyticsEvent.ManualTariffEvent : AppAnalyticsEvent.AutoTariffEvent, tariff);
        }

        /// <summary>
        /// Only applies to jobs whose meter was started in the app. An unknown id clears the
        /// selection, giving 0 cents and an empty description. The job's supplied tariff is then
        /// set to the driver-set-fare marker or 0, the dispatcher is notified if configured, the
        /// announcement is spoken and analytics are reported. Exceptions are logged.
        /// </summary>
        public void SetSetFare(int setFareID)
        {
            try
            {
                if (AppState.Jobs.TryGetCurrentJob(out var currentJob) && currentJob.MeterStartMethod == MeterStartType.InApp)
                {
                    _SelectedSetFare = SetFareList.Where(x => x.ID == setFareID).FirstOrDefault();
                    currentJob.DriverSetFareCents = _SelectedSetFare?.Price ?? 0;
                    currentJob.DriverSetFareDescription = (_SelectedSetFare != null ? _SelectedSetFare.Pickup + " " + _SelectedSetFare.Destination : string.Empty);

                    RefreshMeterDisplay();

                    if (currentJob.IsDriverSetFare)
                    {
                        currentJob.MeterSuppliedTariff = AppState.Jobs.DRIVER_SET_FARE_TARIFF_NO;
                        currentJob.MeterSuppliedTariffId = currentJob.TariffId;
                    }
                    else
                    {
                        currentJob.MeterSuppliedTariff = 0;
                        currentJob.MeterSuppliedTariffId = 0;
                    }

                    // Sends the dispatcher an update only while the job's meter runs and rate
                    // updates are enabled.
                    if (currentJob.IsMeterRunning && AppState.ConfigModules.VehicleSettings.MeterSettings.SendMeterRateUpdates)
                    {
                        //meter running and the config changed is allowed, notify the dispatcher of this change
                        var jobInfoUpdate = PacketFactory.Instance.PreparePacket<JobInfoUpdate>(new JobInfoUpdate(AppState.ConfigModules.CompressionCodes));
                        jobInfoUpdate.TariffNumber = currentJob.IsDriverSetFare ? (byte)AppState.Jobs.DRIVER_SET_FARE_TARIFF_NO : (byte)currentJob.TariffNumber;

                        //fill in by current job
                        AppState.Jobs.EnqueueInboundJobInfoUpdate(currentJob, jobInfoUpdate);
                    }

                    // announce the determined start of fare method (set vs driver or tariff vs customer)
                    if (AppState.Vehicle.EnableMeterAnnouncements)
                    {
                        var message = (currentJob.IsDriverSetFare) ? AppState.Jobs.ProcessMeterAnnouncement(AppState.ConfigModules.VehicleSettings.AudioSettings.StartOfFixedPriceFareAnnouncementText, currentJob, null) : AppState.Jobs.ProcessMeterAnnouncement(AppState.ConfigModules.VehicleSettings.AudioSettings.StartOfMeteredFareAnnouncementText, currentJob, null);
                        AppState.Devices.SpeakText(message);
                    }

                    // Track analytics (additional between design)
                    AppAnalyticsEvent appAnalyticsEvent = (IsSetFareSelected) ? AppAnalyticsEvent.SetSelected : AppAnalyticsEvent.SetCleared;
                    var tariffNumber = currentJob.TariffNumber;
                    var setFareCents = _SelectedSetFare?.Price ?? 0;
                    var setFareLabel = _SelectedSetFare?.Pickup + " " + _SelectedSetFare?.Destination;
                    // Prices are cents, so dividing by 100 formats them as currency units; for
                    // example, 1550 becomes 15.50.
                    var info = IsSetFareSelected ? $"Driver set fare ${(_SelectedSetFare?.Price) / 100m:F2} for {_SelectedSetFare?.Pickup} {_SelectedSetFare?.Destination}" : $"Driver clear set fare and apply tariff # {tariffNumber}";

                    AppState.AppAnalytics.TryUpdateJobInfo(currentJob);
                    AppState.AppAnalytics.Report(appAnalyticsEvent, info, tariffNumber, setFareLabel, setFareCents);
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, $"Exception on driver set fare {_SelectedSetFare?.Price / 100m:F2} for {_SelectedSetFare?.Pickup} {_SelectedSetFare?.Destination}", ex);
            }
        }
        /// <summary>
        /// Does nothing when no component exists. The billing-off flag is passed on so the
        /// component can decide how to treat the added metres.
        /// </summary>
        public void AddDistanceCompensation(int distanceCompensationMeters)
        {
            if (_FareComponents.TryPeek(out var fareComponent))
            {
                fareComponent.AddDistanceCompensation(distanceCompensationMeters, IsBillingOff);
                RefreshMeterDisplay();
            }
        }

        /// <summary>
        /// Does nothing unless the meter runs and at least one visible value differs from the last
        /// refresh. On a change it pushes totals to the job, saves state and raises
        /// DisplayedFareUpdated.
        /// </summary>
        public void RefreshMeterDisplay()
        {
            if (AppState.SoftMeter.IsRunning && _VisibleFare.Updated(
                jobNumber: AppState.Jobs.CurrentJobNumber,
                flagFallAndFare: FlagFallAndFare,
                standardExtras: Extras,
                specialExtras: SpecialExtras,
                manualExtrasCents: ManualExtraCents,
                extendedExtraCents: ExtendedExtraCents,
                returnToBoundaryFeeCents: ReturnToBoundaryFeeCents,
                tolls: Tolls,
                levies: Levies))
            {
                AppState.Jobs.TrySetCurrentJobFaresFromMeter(MeterTotals);
                // The saved time and GPS position are what
                // CheckMeterCompensationWhileShutDownAsync later measures the downtime and
                // distance from.
                AppState.Storage.SaveSoftMeterState(new Core.SoftMeterStateObject(DateTime.UtcNow, AppState.Location.Current.GpsLocation, AppState.Jobs.CurrentJobNumber, _FareComponents, _SelectedSetFare, SpecialExtrasList, HideSoftmeterFareDisplay, ExtendedExtraCents, ReturnToBoundaryFeeCents));
                DisplayedFareUpdated?.Invoke(this, FlagFallAndFare);
            }
        }

        public string GetDiagnostics(bool includeStartStopTime = false)
        {
            var diagnostics = new StringBuilder();
            // Components are listed newest first, in stack order.
            foreach (var fareComponent in _FareComponents)
            {
                diagnostics.Append(fareComponent.GetDiagnostics());
            }
            diagnostics.AppendLine("Fare (internal          ):    " + FareInternal.ToString("F2") + " cents");
            diagnostics.AppendLine("Fare (truncated         ):    " + FareTruncated.ToString("F2") + " cents");
            diagnostics.AppendLine("Flagfall + Fare:           " + FlagFallAndFare.ToString() + " cents");

            return diagnostics.ToString();
        }

        /// <summary>
        /// One dictionary per component, newest first. Any exception is returned as a single
        /// dictionary instead of being thrown.
        /// </summary>
        public List<Dictionary<string, object>> GetDiagnosticsDictionaryList()
        {
            try
            {
                var diagnosticsDictionaryList = new List<Dictionary<string, object>>();
                foreach (var fareComponent in _FareComponents)
                {
                    var diagnostics = fareComponent.GetDiagnosticsAsDictionary();
                    // OverWrite the tariff number with a special number when the set fare is selected by the driver
                    if (IsSetFareSelected)
                    {
                        // With a set fare selected, every component reports the driver-set-fare
                        // marker as its tariff number.
                        diagnostics["Tariff Number"] = AppState.Jobs.DRIVER_SET_FARE_TARIFF_NO;
                    }
                    diagnosticsDictionaryList.Add(diagnostics);
                }

                return diagnosticsDictionaryList;
            }
            catch (Exception ex)
            {
                return new List<Dictionary<string, object>> { ex.GetException(nameof(GetDiagnosticsDictionaryList)) };
            }
        }
        /// <summary>
        /// Always lists lifetime metered fare, shift distances and trip count. Tolls, levies, tips
        /// and tax appear only when positive. The odometer appears only when one is entered.
        /// </summary>
        public string SoftMeterShiftReport()
        {
            var sbSoftMeterShiftReport = new StringBuilder();
            var softMeterList = new List<Tuple<string, string>> {
                new Tuple<string, string>(AppState.Language.Total_lifetime_metered_fare, Money.CentsToCurrencyString(AppState.Storage.LifetimeAccumulatedMeteredFareCents, AppState.CurrentCulture))
            };

            var tolls = AppState.Storage.LifetimeAccumulatedTollsCents;
            if (tolls > 0)
            {
                softMeterList.Add(new Tuple<string, string>(AppState.Language.Total_lifetime_tolls, Money.CentsToCurrencyString(tolls, AppState.CurrentCulture)));
            }

            var levies = AppState.Storage.LifetimeAccumulatedLeviesCents;
            if (levies > 0)
            {
                softMeterList.Add(new Tuple<string, string>(AppState.Language.Total_lifetime_levies, Money.CentsToCurrencyString(levies, AppState.CurrentCulture)));
            }

            var tips = AppState.Storage.LifetimeAccumulatedTipsCents;
            if (tips > 0)
            {
                softMeterList.Add(new Tuple<string, string>(AppState.Language.Total_lifetime_tips, Money.CentsToCurrencyString(tips, AppState.CurrentCulture)));
            }

            var tax = AppState.Storage.LifetimeAccumulatedTaxCents;
            if (tax > 0)
            {
                softMeterList.Add(new Tuple<string, string>(AppState.Language.Total_lifetime_tax, Money.CentsToCurrencyString(tax, AppState.CurrentCulture)));
            }

            // -1 means not entered. Precedence is end of shift, then beginning of shift, then
            // previous shift.
            var odometer = -1;
            if (AppState.Vehicle.OdometerReadingEndOfShift > -1)
            {
                odometer = AppState.Vehicle.OdometerReadingEndOfShift;
            }
            else if (AppState.Vehicle.OdometerReadingBeginningOfShift > -1)
            {
                odometer = AppState.Vehicle.OdometerReadingBeginningOfShift;
            }
            else if (AppState.Vehicle.OdometerReadingPreviousShift > -1)
            {
                odometer = AppState.Vehicle.OdometerReadingPreviousShift;
            }

            if (odometer > -1)
            {
                softMeterList.Add(new Tuple<string, string>(AppState.Language.Last_entered_Odometer, odometer.ToString()));
            }
            var formatter = FriendlyFormatter.SharedInstance;
            softMeterList.Add(new Tuple<string, string>(AppState.Language.Total_lifetime_shift_milage, formatter.Format("distance", AppState.Storage.LifetimeShiftMeters)));
            softMeterList.Add(new Tuple<string, string>(AppState.Language.Total_lifetime_shift_paid_milage, formatter.Format("distance", AppState.Storage.LifetimeJobMeters)));
            softMeterList.Add(new Tuple<string, string>(AppState.Language.Total_lifetime_number_of_trips, AppState.Storage.AccumulatedSoftMeterJobCount.ToString()));

            // On tablets labels are padded to the longest label so values line up. Elsewhere
            // MaxLength stays 0, so PadRight adds nothing.
            var MaxLength = 0;
            if (GlobalState.IsTablet)
            {
                foreach (var item in softMeterList)
                {
                    if (item.Item1.Length > MaxLength)
                    {
                        MaxLength = item.Item1.Length;
                    }
                }
            }

            foreach (var item in softMeterList)
            {
                sbSoftMeterShiftReport.Append(item.Item1.PadRight(MaxLength, ' ')).
                    Append(": ").
                    Append(item.Item2).
                    Append('\n');
            }

            Logger.LogInformation("FormWizard", "Sofmeter Report:" + sbSoftMeterShiftReport.ToString());

            return sbSoftMeterShiftReport.ToString();
        }
        #endregion // Public Methods

        #region Private Methods

        /// <summary>
        /// Each extra is reset against the new tariff before the visible subset is recomputed from
        /// the reset state.
        /// </summary>
        private void ResetSpecialExtras(SoftMeterTariff tariff)
        {
            foreach (MeterSpecialExtra extra in SpecialExtrasList)
            {
                extra.Reset(tariff);
            }

            AvailableSpecialExtrasList = SpecialExtrasList.Where(x => x.IsVisible).ToImmutableArray();
        }

        /// <summary>
        /// Prices are cast to uint cents. Extended extras come from selected entries tagged with a
        /// positive-priced MeterExtendedExtra. Untagged confirmed extras go to ItemisedExtras, and
        /// those in the running fare also go to ItemisedCharges, so they appear in both.
        /// </summary>
        private void SetItemizedExtras(MeterFares meterTotals)
        {
            if (StandardExtras > 0)
            {
                meterTotals.ItemisedExtras.Add(new ExtraInfo { Name = "Standard Extra", PriceCents = (uint)StandardExtras });
            }

            if (ManualExtraCents > 0)
            {
                meterTotals.ItemisedExtras.Add(new ExtraInfo { Name = "Manual Extra", PriceCents = (uint)ManualExtraCents });
            }

            if (ReturnToBoundaryFeeCents > 0)
            {
                meterTotals.ItemisedExtras.Add(new ExtraInfo { Name = AppState.Language.BoundaryCharge, PriceCents = (uint)ReturnToBoundaryFeeCents });
            }

            foreach (var extendedExtra in this.SpecialExtrasList.Where(x => x.IsSelected).Where(x => x.Tag is MeterExtendedExtra e && e != null && e.Price > 0).Select(x => x.Tag as MeterExtendedExtra))
            {
                meterTotals.ItemisedExtras.Add(new ExtraInfo { Name = extendedExtra.Name, PriceCents = (uint)extendedExtra.Price });
            }

            meterTotals.ItemisedExtras.AddRange(SpecialExtrasList.Where(x => x.Tag == null).Where(x => x.IsConfirmed && x.Price >= 0 && x.Type == ExtraType.Extra).Select(x => new ExtraInfo { Name = x.Label, PriceCents = (uint)x.Price }));
            meterTotals.ItemisedCharges.AddRange(SpecialExtrasList.Where(x => x.Tag == null).Where(x => x.IsConfirmed && x.Price >= 0 && x.Type == ExtraType.Extra && x.IncludeInRunningFare).Select(x => new ExtraInfo { Name = x.Label, PriceCents = (uint)x.Price }));
        }

        /// <summary>
        /// Confirmed levies with a non-negative price, cast to uint cents.
        /// </summary>
        private void SetItemizedLevies(MeterFares meterTotals)
        {
            meterTotals.ItemisedLevies.AddRange(SpecialExtrasList.Where(x => x.IsConfirmed && x.Price >= 0 && x.Type == ExtraType.Levy).Select(x => new LevyInfo { Name = x.Label, PriceCents = (uint)x.Price }));
        }

        /// <summary>
        /// Only enabled toll events are itemised.
        /// </summary>
        private void SetItemizedTolls(MeterFares meterTotals, JobData currentJob)
        {
            meterTotals.ItemisedTolls.AddRange(currentJob.TollEvents.Where(x => x.IsEnabled).Select(x => x.TollEventInfo));
        }

        /// <summary>
        /// A fresh start passes null for the set fare and extras, so the current selection and list
        /// carry over, while boundary and extended extras start at zero.
        /// </summary>
        private void StartSoftMeter(FareComponent fareComponent)
        {
            var hideFareDisplay = AppState.Jobs.TryGetCurrentJob(out var jobData) && jobData.IsHideSoftmeterFareDisplay;
            StartSoftMeter(fareComponents: new[] { fareComponent }, hideSoftmeterFareDisplay: hideFareDisplay, setFare: null, specialExtras: null, returnToBoundaryFeeCents: 0, extendedExtraCents: 0);
        }

        /// <summary>
        /// fareComponents come newest first (as a saved stack gives them) and are stacked back in
        /// that order; a null set fare or extras list keeps the current one.
        /// </summary>
        private void StartSoftMeter(FareComponent[] fareComponents, bool hideSoftmeterFareDisplay, MeterSetFare setFare, ImmutableArray<MeterSpecialExtra>? specialExtras, int returnToBoundaryFeeCents, int extendedExtraCents)
        {
            _FareComponents.Clear();
            // PushRange leaves the last array item on top, so reversing a newest-first array puts
            // the newest component back on top. For example, saved [C, B, A] is pushed as A, B, C,
            // and C becomes active.
            _FareComponents.PushRange(fareComponents.Reverse().ToArray());
            HideSoftmeterFareDisplay = hideSoftmeterFareDisplay;
            _SelectedSetFare = setFare ?? _SelectedSetFare;
            SpecialExtrasList = specialExtras ?? SpecialExtrasList;
            ReturnToBoundaryFeeCents = returnToBoundaryFeeCents;
            ExtendedExtraCents = extendedExtraCents;
            _StartTime = DateTime.UtcNow;
            // Starting lost-GPS accounting at the start time keeps any time before the meter
            // started out of billing.
            _LastWatchdogAlert = _StartTime;
            _WatchDogTimer.Start();
        }

        /// <summary>
        /// While the meter runs, each update either fills a GPS gap over 5 s with straight-line
        /// distance and elapsed time, or adds speed and elapsed time, unless distance is off. It
        /// then checks the distance thresholds that end waiting or time-off. The last-update time
        /// and position are stored on every call, running or not.
        /// </summary>
        private void Location_LocationChanged(object sender, LocationData locationData)
        {
            // Read outside the lock. A value of 0 or less disables both automatic switches below.
            int distanceStopped_Threshold = AppState.ConfigModules.VehicleSettings.MeterSettings.DistanceToConsiderAsStopped;

            lock (_UpdateLock)
            {
                // _LastWatchdogPat is updated only after this check, so the first update after
                // start merely records a baseline position. Deltas are then always measured from a
                // fix taken after start.
                if (IsRunning && (_LastWatchdogPat >= _StartTime))    // makes sure we have a GPS timestamp later than when the meter has been turned on 
                {
                    // The distance added by this update is measured as the change in TotalDistance
                    // across the component update.
                    var startingTotalDist = TotalDistance;

                    if (IsGpsLost)
                    {
                        // IsGpsLost is evaluated before this update refreshes _LastWatchdogPat, so
                        // it means the previous fix was over 5 s ago.
                        var deltaMeters = Convert.ToDecimal(GPSLocation.GetDistanceMeters(locationData.GpsLocation, _LastKnownGPSLocation));
                        var deltaTime_s = GPSLocation.TicksToSeconds(locationData.GpsLocation.Ticks - _LastKnownGPSLocation.Ticks);

                        ActiveFareComponent.UpdateLocation_GpsWasLost(
                            missingDistance_m: deltaMeters,
                            missingTime_s: deltaTime_s,
                            isWaitingTimeOn: _IsWaitingTimeOn,
                            isBillingOff: _IsBillingOff);
                    }
                    else if (!IsDistanceOff)
                    {
                        var deltaTime_s = GPSLocation.TicksToSeconds(locationData.GpsLocation.Ticks - _LastKnownGPSLocation.Ticks);
                        var deltaMeters_mps = Convert.ToDecimal(locationData.GpsLocation.Speed_mps);

                        ActiveFareComponent.UpdateLocation_GpsOn(
                            speed_mps: deltaMeters_mps,
                            elapsedTime_s: deltaTime_s,
                            isTimeOff: _IsTimeOff,
                            isWaitingTimeOn: _IsWaitingTimeOn,
                            isBillingOff: _IsBillingOff);
                    }

                    if (distanceStopped_Threshold > 0)
                    {
                        if (_IsWaitingTimeOn)
                        {
                            var tripDistance = Math.Max(Decimal.Zero, TotalDistance - startingTotalDist);
                            _DistanceTravelledDuringWaitingTime += tripDistance;

                            // For example, with a threshold of 50 m, updates adding 20, 20 and 15
                            // m reach 55 m, so waiting time ends and journey time resumes.
                            if (_DistanceTravelledDuringWaitingTime >= distanceStopped_Threshold)
                            {
                                IsWaitingTimeOn = false;
                            }
                        }
                        else if (_IsTimeOff)
                        {
                            var tripDistance = Math.Max(Decimal.Zero, TotalDistance - startingTotalDist);
                            _DistanceTravelledDuringTimeOff += tripDistance;

                            // Resumes from time-off only when the fleet enables auto-resume and
                            // the threshold is reached.
                            if (AppState.CityFleetSettings.AutoResumeSoftmeterUponMoving && _DistanceTravelledDuringTimeOff >= distanceStopped_Threshold)
                            {
                                IsTimeOff = false;
                            }
                        }
                    }
                }

            }

            // Updated even when the meter is stopped, so IsGpsLost is accurate at the moment the
            // meter starts.
            _LastWatchdogPat = DateTime.UtcNow;
            _LastKnownGPSLocation = locationData.GpsLocation;

            RefreshMeterDisplay();
        }

        /// <summary>
        /// VisibleFare includes the job number, so switching jobs always forces one refresh.
        /// </summary>
        private void Jobs_CurrentJobChanged(object sender, JobState.JobChangeData e)
        {
            RefreshMeterDisplay();
        }

        /// <summary>
        /// Each second, while running with billing on, this adds waiting seconds, or else journey
        /// seconds plus lost-GPS seconds. Lost-GPS time is skipped during waiting time and
        /// time-off. The flag-fall type is rechecked every tick, and the display refresh runs
        /// outside the lock.
        /// </summary>
        private void WatchdogTimer_Tick()
        {
            lock (_UpdateLock)
            {
                if (IsRunning && !IsBillingOff)
                {
                    if (IsWaitingTimeOn)
                    {
                        DateTime now = DateTime.UtcNow;
                        if (now > _LastWaitingTimeCheck)
                        {
                            ActiveFareComponent.WaitingTime += (decimal)(now - _LastWaitingTimeCheck).TotalSeconds;
                            _LastWaitingTimeCheck = now;
                        }
                    }
                    else
                    {
                        if (IsJourneyTimeOn)
                        {
                            DateTime now = DateTime.UtcNow;
                            if (now > _LastJourneyTimeCheck)
                            {
                                ActiveFareComponent.JourneyTime += (decimal)(now - _LastJourneyTimeCheck).TotalSeconds;
                                _LastJourneyTimeCheck = now;
                            }
                        }
                        if (IsGpsLost)
                        {
                            DateTime now = DateTime.UtcNow;
                            if (!IsTimeOff) // If billing ON, and GPS is lost, and not doing manual toggle of Time OFF...
                            {
                                // For example, with the last fix at t=0 and ticks at 6, 7 and 8 s,
                                // this adds 6, then 1, then 1, for 8 s in total: exactly the time
                                // since the last fix.
                                var lostBillingTime_s = (_LastWatchdogPat > _LastWatchdogAlert) ?
                                                        (decimal)(now - _LastWatchdogPat).TotalSeconds :
                                                        (decimal)(now - _LastWatchdogAlert).TotalSeconds;
                                ActiveFareComponent.BillableTime_LostGps_Unreconciled += lostBillingTime_s;
                            }
                            // Moves forward even during time-off, so time-off seconds are never
                            // billed later.
                            _LastWatchdogAlert = now;
                        }
                    }

                    FlagFallFareComponent.CheckFlagFallType();
                }
            }

            RefreshMeterDisplay();
        }

        /// <summary>
        /// Refreshes the display, then sends one notification when the option is on, the net
        /// standard extras differ from the baseline, and the in-app job meter is running. For
        /// example, 200 before and 400 after sends 200 to 400; adding then removing one extra sends
        /// nothing.
        /// </summary>
        private void ExtrasCountChangeTimeout()
        {
            RefreshMeterDisplay();

            // send a meter extras changed notification if the meter is on and the client was changing an extras count (whether added or removed)
            // this should run once after a client stopped fiddling with the count for the requested time. in this view we are running
            // within a system timer. the time the meter is turned off we stop the timer and run the timeout function immediately to pickup where we left off.
            if (AppState.ConfigModules.VehicleSettings.MeterSettings.SendMeterExtrasChangedNotifications &&
                _StandardExtrasBeforeChange_Cents != StandardExtras &&
                AppState.Jobs.TryGetCurrentJob(out var currentJob) && currentJob.MeterStartMethod == MeterStartType.InApp && currentJob.IsMeterRunning)
            {
                try
                {
                    // Decimal cent values are cast to int for the notification.
                    AppState.CommsUdp.SendMeterExtrasChangedNotification(currentJob.JobIndex, currentJob.JobNumber, "Meter Extras", (int)_StandardExtrasBeforeChange_Cents, (int)StandardExtras, currentJob.ExtrasCents);
                }
                catch (Exception ex)
                {
                    Logger.LogException(EventName, "Timeout error on extras count change", ex);
                }
            }
        }

        /// <summary>
        /// Precedence is set fare, then fixed price, then the tariff's number. A pending or current
        /// fixed-price job gives FIXED_TARIFF_NO unless a set fare is selected, which gives
        /// DRIVER_SET_FARE_TARIFF_NO.
        /// </summary>
        private int GetFareComponentTariffNumber(int tariffNumber)
        {
            if (!IsSetFareSelected && (AppState.Jobs.IsFixedPriceJobPending || (AppState.Jobs.TryGetCurrentJob(out var currentJob) && currentJob.IsFixedPrice)))
            {
                return AppState.Jobs.FIXED_TARIFF_NO;
            }
            else
            {
                return IsSetFareSelected ? AppState.Jobs.DRIVER_SET_FARE_TARIFF_NO : tariffNumber;
            }
        }

        /// <summary>
        /// Decides whether levies are already inside a fixed or set price and must be subtracted.
        /// For a driver set fare this follows the fleet breakdown setting. For a driver fixed price
        /// they are included unless the vehicle adds levies separately. A base fixed price follows
        /// its inclusive or exclusive flag, or the vehicle setting when neither is set. Any other
        /// job gives false.
        /// </summary>
        private bool IsFixedPriceInclusiveLevies(JobData currentJob)
        {
            // Driver Set Fare case
            if (currentJob.IsDriverSetFare)
            {
                return !AppState.CityFleetSettings.DoNotBreakdownExtrasFromSetFare;
            }

            bool bLeviesComponentAdded = AppState.ConfigModules.VehicleSettings.MeterSettings.AddLeviesToFixedPriceFares;

            // Driver Fixed Price, Calculated Fixed Price cases
            if (!currentJob.IsBaseFixedPrice && currentJob.IsDriverFixedPrice)
            {
                //Driver FareEstFixedInfo 
                return !bLeviesComponentAdded;
            }

            // Base Fixed Price case
            else if (currentJob.IsBaseFixedPrice)
            {
                // Please refer JobPacket.TotalPriceType.ConvertToLeviesToNotSpecified() comments for reference
                //Price Inclusive of tolls and levies case
                if (currentJob.IsPriceInclusiveTollAndLevy)
                {
                    return true;
                }
                // Price Exclusive of tolls and levies case
                else if (currentJob.IsPriceExclusiveTollAndLevy)
                {
                    return false;
                }
                // Non specified tolls & levies case based on vehicle config bLeviesComponentAdded
                else
                {
                    return !bLeviesComponentAdded;
                }
            }

            return false;
        }

        /// <summary>
        /// Same decision as IsFixedPriceInclusiveLevies, but for tolls, using the vehicle's toll
        /// setting.
        /// </summary>
        private bool IsFixedPriceInclusiveTolls(JobData currentJob)
        {
            // Driver Set Fare case
            if (currentJob.IsDriverSetFare)
            {
                return !AppState.CityFleetSettings.DoNotBreakdownExtrasFromSetFare;
            }

            bool bTollsComponentAdded = AppState.ConfigModules.VehicleSettings.MeterSettings.AddTollsToFixedPriceFares;

            // Driver Fixed Price, Calculated Fixed Price cases
            if (!currentJob.IsBaseFixedPrice && currentJob.IsDriverFixedPrice)
            {
                //Driver FareEstFixedInfo 
                return !bTollsComponentAdded;
            }

            // Base Fixed Price case
            else if (currentJob.IsBaseFixedPrice)
            {
                // Please refer JobPacket.TotalPriceType.ConvertToLeviesToNotSpecified() comments for reference
                //Price Inclusive of tolls and levies case
                if (currentJob.IsPriceInclusiveTollAndLevy)
                {
                    return true;
                }
                // Price Exclusive of tolls and levies case
                else if (currentJob.IsPriceExclusiveTollAndLevy)
                {
                    return false;
                }
                // Non specified tolls & levies case based on vehicle config bTollsComponentAdded
                else
                {
                    return !bTollsComponentAdded;
                }
            }

            return false;
        }
        #endregion // Private Methods

        #region Private Constants
        /// <summary>
        /// Every field is assigned in MeterCalculatedFareComponents before the struct is returned,
        /// which the language requires for a local struct.
        /// </summary>
        private struct FareContributionComponents
        {
            public decimal DistanceChargeCents;
            public decimal TimeChargeCents;
            public decimal WaitingTimeChargeCents;
        }

        /// <summary>
        /// Holds the values last pushed out by RefreshMeterDisplay, with the job number so a job
        /// switch counts as a change.
        /// </summary>
        private class VisibleFare
        {
            public ulong JobNumber;
            public decimal FlagFallAndFare;
            public decimal StandardExtras;
            public decimal SpecialExtras;
            public int ManualExtrasCents;
            public int ExtendedExtraCents;
            public int ReturnToBoundaryFeeCents;
            public decimal Tolls;
            public decimal Levies;

            /// <summary>
            /// Each comparison stores the new value while comparing it. Because || stops at the
            /// first difference, later fields keep their old values until a following call, and
            /// that call can report another change when they differ too.
            /// </summary>
            public bool Updated(ulong jobNumber, decimal flagFallAndFare, decimal standardExtras, decimal specialExtras, int manualExtrasCents, int extendedExtraCents, int returnToBoundaryFeeCents, decimal tolls, decimal levies)
            {
                return false
                    || (JobNumber != (JobNumber = jobNumber))
                    || (FlagFallAndFare != (FlagFallAndFare = flagFallAndFare))
                    || (StandardExtras != (StandardExtras = standardExtras))
                    || (SpecialExtras != (SpecialExtras = specialExtras))
                    || (ManualExtrasCents != (ManualExtrasCents = manualExtrasCents))
                    || (ExtendedExtraCents != (ExtendedExtraCents = extendedExtraCents))
                    || (ReturnToBoundaryFeeCents != (ReturnToBoundaryFeeCents = returnToBoundaryFeeCents))
                    || (Tolls != (Tolls = tolls))
                    || (Levies != (Levies = levies));
            }
        }
        #endregion // Private Constants
    }

}
