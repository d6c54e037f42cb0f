/*
 * Chooses the tariff for a fixed-price (prepaid) trip and hands the job layer the prepaid fare,
 * split into fare, extras and levies. PrepaidFareStarted resets the trip state and passes the
 * vehicle's configured soft-meter tariff to SendPrepaidFareToPinpad. Under a lock, that method
 * tries the tariff schedule first. It falls back to the numbered tariffs built around the given
 * tariff when the schedule is off, has no entry for the trip, yields no tariff or throws. The
 * chosen tariff resets the special extras, and MeterTotals then derives the amounts from Fare and
 * the confirmed extras. The state lives on one shared instance, so DefaultTariffId and TariffType
 * carry over between calls unless PrepaidFareStarted resets them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using TaxiTabletUniversal.Core.Analytics.Enums;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.Entities;


namespace TaxiTabletUniversal.Core.State
{
    public class PrepaidSoftmeter
    {
        public static PrepaidSoftmeter Instance { get; } = new PrepaidSoftmeter();

        /// <summary>
        /// Held while the tariff is selected and the fare is set, so two calls cannot interleave
        /// their writes to Tariffs, AvailableTariffs and Fare.
        /// </summary>
        private readonly object _UpdateLock = new object();

        private readonly ConcurrentStack<FareComponent> _FareComponents = new ConcurrentStack<FareComponent>();
        private const string EventName = "PrepaidSoftmeter";
        private int DefaultTariffId = 0;
        private int TariffType = 0;
        private int CurrentTripType;
        /// <summary>
        /// Top of the fare-component stack, or a fresh empty component when the stack is empty, so
        /// callers never get null.
        /// </summary>
        private FareComponent ActiveFareComponent
        {
            get
            {
                FareComponent activeFareComponent;
                _FareComponents.TryPeek(out activeFareComponent);
                return activeFareComponent ?? new FareComponent();
            }
        }
        
        private int FleetSequenceNumber => AppState.Vehicle.PrimaryFleetSequenceNumber;

        public ImmutableDictionary<int, SoftMeterTariff> Tariffs { get; private set; } = ImmutableDictionary<int, SoftMeterTariff>.Empty;

        /// <summary>
        /// The tariffs from Tariffs that the vehicle meets the job conditions for, plus the default
        /// or passed tariff even when its conditions fail.
        /// </summary>
        public ImmutableArray<SoftMeterTariff> AvailableTariffs { get; private set; } = ImmutableArray<SoftMeterTariff>.Empty;

        /// <summary>
        /// Built again on every read from the fleet's supported extras, with the city's extended
        /// extras appended when there are any.
        /// </summary>
        public ImmutableArray<MeterSpecialExtra> SpecialExtrasList
        {
            get
            {
                var fleetSpecialExtras = AppState.ConfigModules.MeterExtrasModule.GetSupportedExtras(FleetSequenceNumber);
                if (AppState.CityFleetSettings.MeterExtendedExtras.Count > 0)
                {
                    return fleetSpecialExtras.AddRange(AppState.CityFleetSettings.MeterExtendedExtras);
                }
                return fleetSpecialExtras;
            }
        }

        public decimal Fare { get; private set; }

        /// <summary>
        /// Sums the prices of confirmed extras of type Extra; Levies does the same for type Levy.
        /// </summary>
        public decimal SpecialExtras => (decimal)SpecialExtrasList.Where(x => x.Type == ExtraType.Extra && x.IsConfirmed).Sum(x => x.Price);

        public decimal Levies => (decimal)SpecialExtrasList.Where(x => x.Type == ExtraType.Levy && x.IsConfirmed).Sum(x => x.Price);
        public void PrepaidFareStarted(decimal fare)
        {
            TariffType = 0;
            CurrentTripType = 2;
             var softmeterTariff = AppState.ConfigModules.VehicleSettings.MeterSettings.SoftMeterTariff;
            // Setting DefaultTariffId to -1 lets the schedule's default tariff be taken, since
            // that happens only while the value is zero or less.
            DefaultTariffId = -1;
        
            SendPrepaidFareToPinpad(softmeterTariff, fare);
        }

        public void SendPrepaidFareToPinpad(SoftMeterTariff tariff, decimal fare, IList<RideShare> rideShares = null)
        {
            // Tariff selection happens only when the tariff allows a soft-meter start; otherwise
            // the else branch starts the meter plainly.
            if (tariff.IsSoftMeterStartAllowed)
            {

                bool isScheduleTariffPresent = AppState.ConfigModules.TariffScheduleModuleVersion != 0;
                lock (_UpdateLock)
                {
                    if (isScheduleTariffPresent)
                    {
                        //Check if schedule tariff is valid for trip
                        var scheduledTariffs = AppState.ConfigModules.TariffScheduleModule.GetScheduledTariffs(FleetSequenceNumber, CurrentTripType, TariffType);
                        // The schedule counts only if it has at least one entry for this fleet,
                        // trip type and tariff type.
                        isScheduleTariffPresent = scheduledTariffs.Any();

                        if (isScheduleTariffPresent)
                        {
                            TariffType = AppState.ConfigModules.TariffScheduleModule.SelectedTariffType;
                            // A default already above zero is kept, so the schedule's default is
                            // taken only once per trip state.
                            if (AppState.ConfigModules.TariffScheduleModule.IsDefaultTariffIdPresent && DefaultTariffId <= 0)
                            {
                                DefaultTariffId = AppState.ConfigModules.TariffScheduleModule.DefaultTariffId;
                            }
                            try
                            {
                                //Get all the scheduled tariffs applicable for the current trip
                                Tariffs = AppState.ConfigModules.MeterNumberedTariffsModule.GetSupportedTariffs(FleetSequenceNumber, DefaultTariffId, scheduledTariffs);
                                // The default tariff stays available even when the vehicle fails
                                // its job conditions.
                                AvailableTariffs = Tariffs.Values.Where(x => AppState.Vehicle.MeetsConditions(x.JobConditions) || (x.TariffId == DefaultTariffId)).ToImmutableArray();
                                var defaultTariff = AvailableTariffs.Where(x => x.TariffId == DefaultTariffId).FirstOrDefault();
                                //Check default tariff id is present and available for the trip
                                if (DefaultTariffId > 0 && defaultTariff != null)
                                {
                                    // A positive default that survived the filter wins over
                                    // tariff-number order.
                                    tariff = defaultTariff;
                                }
                                else
                                {
                                    //If no default tariff Id is set. Get the matched tariff
                                    var selectTariff = AvailableTariffs.OrderBy(smt => smt.TariffNumber).FirstOrDefault();
                                    // For example, available tariffs numbered 3 and 1 with no
                                    // usable default pick tariff 1.
                                    if (selectTariff != null)
                                    {
                                        tariff = selectTariff;
                                        // The tariff chosen is the lowest-numbered one, first in
                                        // the sorted list.
                                        AvailableTariffs = AvailableTariffs.OrderBy(smt => smt.TariffNumber).ToImmutableArray();
                                    }
                                    else
                                    {
                                        Logger.LogWarning(EventName,
                                            "Please contact support - Update tariff configurations to enable tablet to pick tariff. Fallback to pre-tariff scheduler behavior");
                                        // Clearing the flag sends control to the fallback block
                                        // below, which also skips the analytics report.
                                        isScheduleTariffPresent = false;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.LogException(EventName,
                                    "Please contact support - Issue on Tariff Schedule Configurations", ex);
                                // A failure while building the tariffs is logged and treated like
                                // an absent schedule, not passed on to the caller.
                                isScheduleTariffPresent = false;
                            }

                            if (isScheduleTariffPresent)
                            {
                                AppState.AppAnalytics.Report(AppAnalyticsEvent.ScheduledTariff, new object[] { scheduledTariffs, Tariffs, AvailableTariffs, DefaultTariffId, TariffType, AppState.ConfigModules.TariffScheduleModule.DefaultTariffType });
                            }
                        }
                        else
                        {
                            Logger.LogWarning(EventName,
                                "Please contact support - No scheduled tariff applicable for trip. Fallback to pre-tariff scheduler behavior");
                        }
                    }

                    // The fallback builds the tariffs around the passed tariff's id with an empty
                    // schedule list, and sorts the available ones by tariff number.
                    if (!isScheduleTariffPresent) //No schedule tariff is present, fallback to previous behavior
                    {
                        Logger.LogWarning(EventName,
                            "Tariff applied not based on tariff scheduler");
                        Tariffs = AppState.ConfigModules.MeterNumberedTariffsModule.GetSupportedTariffs(FleetSequenceNumber, tariff.TariffId, new List<int>());
                        AvailableTariffs = Tariffs.Values.Where(x => AppState.Vehicle.MeetsConditions(x.JobConditions) || (x.TariffId == tariff.TariffId)).OrderBy(smt => smt.TariffNumber).ToImmutableArray();
                    }

                    // Shows an error and returns before Fare, the extras or the job are touched.
                    if (tariff == null)
                    {
                        AppState.Messages.DisplayImmediateNotification(AppState.Language.Error,
                            "Please contact support as there is no " +
                            "tariff that can be applied to this trip", -1, PriorityMessageType.Cross);
                        return;
                    }

                    var meterTotals = new MeterFares
                    {
                        TotalDistanceMeters = 0.0M, //No Distance travelled
                        WaitingTimeSeconds = 0.0M
                    };
                    // Fare is kept in cents, the unit MeterTotals uses when it combines it with
                    // extra and levy prices.
                    Fare = (decimal)Money.DecimalToCents(fare, AppState.CurrentCulture); // cents
                    // The extras are reset for the chosen tariff before MeterTotals reads them in
                    // the call below.
                    ResetSpecialExtras(tariff);
                    // The MeterTotals property is read here, so Fare must already hold this trip's
                    // amount; moving this call before the lines above would send the previous
                    // fare.
                    AppState.Jobs.SetPrepaidFare(MeterStartType.InApp, AppState.Jobs.FIXED_TARIFF_NO, false, MeterTotals, true, null,
                        rideShares, tariff.TariffId);
                }

            }
            else
            {
                // Starts the meter with zero and null arguments; the prepaid fare passed in is not
                // used on this path.
                AppState.Jobs.SetMeterOn(MeterStartType.InApp, 0, false, null, false, null, null, 0);
            }
        }

        /// <summary>
        /// Builds a new MeterFares on each read; the extras are counted in both charges and extras,
        /// and the fare is what remains of Fare.
        /// </summary>
        public MeterFares MeterTotals
        {
            get
            {
                var meterTotals = new MeterFares
                {
                    TotalDistanceMeters = 0.0M,
                    WaitingTimeSeconds = 0.0M,
                    ChargesCents = SpecialExtras,
                    ExtrasCents = SpecialExtras,
                    LeviesCents = Levies,
                    FlagFallCents = 0,
                    FareCents = Fare - SpecialExtras
                };


                // With Fare 2500, extras 300 and levies 100, FareCents is 2200 when levies are
                // added to fixed-price fares, and 2100 when they are not.
                if (!AppState.ConfigModules.VehicleSettings.MeterSettings.AddLeviesToFixedPriceFares) meterTotals.FareCents -= Levies;
                // Extras and levies larger than the fare would make it negative, for example 200 -
                // 300 = -100, so FareCents is clamped to 0.
                if (meterTotals.FareCents < 0) meterTotals.FareCents = 0;
                if (meterTotals.ExtrasCents > 0) SetItemizedExtras(meterTotals);
                if (meterTotals.LeviesCents > 0) SetItemizedLevies(meterTotals);
                return meterTotals;

            }
        }


        /// <summary>
        /// Resets every special extra in a freshly built list against the chosen tariff.
        /// </summary>
        private void ResetSpecialExtras(SoftMeterTariff tariff)
        {
            foreach (var specialExtra in SpecialExtrasList) specialExtra.Reset(tariff);
        }
        private void SetItemizedExtras(MeterFares meterTotals)
        {

            // Only prices of zero or more are itemised, so the uint cast never sees a negative
            // value.
            meterTotals.ItemisedExtras.AddRange(SpecialExtrasList.Where(x => x.IsConfirmed && x.Price >= 0 && x.Type == ExtraType.Extra).Select(x => new ExtraInfo { Name = x.Label, PriceCents = (uint)x.Price }));

            // Charges form a subset of the itemised extras: only those that count toward the
            // running fare.
            meterTotals.ItemisedCharges.AddRange(SpecialExtrasList.Where(x => x.IsConfirmed && x.Price >= 0 && x.Type == ExtraType.Extra && x.IncludeInRunningFare).Select(x => new ExtraInfo { Name = x.Label, PriceCents = (uint)x.Price }));
        }
        private void SetItemizedLevies(MeterFares meterTotals)
        {
            // Levies are itemised with the same confirmed, non-negative filter as the extras.
            meterTotals.ItemisedLevies.AddRange(SpecialExtrasList.Where(x => x.IsConfirmed && x.Price >= 0 && x.Type == ExtraType.Levy).Select(x => new LevyInfo { Name = x.Label, PriceCents = (uint)x.Price }));
        }
    }
}
