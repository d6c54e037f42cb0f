/*
 * Extends a shift record with computed views over the meter's start and end lifetime totals and
 * the per-trip records kept in MeterTrips. Status flags come from ShiftEnd, ShiftNumber and the
 * end distance total. Money totals sum cent fields of trips, filtered by the street-hail and
 * fixed-price flags, and convert them to decimals in AppState.CurrentCulture. Distance and counter
 * figures subtract the start totals from the end totals. The computed properties are recomputed on
 * every read, while the itemised dictionaries stay null until AccumulateItemisedItems fills them.
 */
using MelbeMex.Taxi.WebAPI.Cabs.Model.Mobile;
using System;
using System.Collections.Generic;
using System.Linq;
using TaxiTabletUniversal;
using TaxiTabletUniversal.Core;

namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;

public class ShiftDataExtended : ShiftData
{
    /// <summary>
    ///     Unique ID
    /// </summary>
    public Guid Id { get; set; }

    public string ShiftStartNumber { get; set; }
    public string ShiftEndNumber { get; set; }

    public int OdometerReadingStart_km { get; set; }
    public int OdometerReadingEnd_km { get; set; }
    public uint RejectedJobsCount { get; set; }
    public uint NoJobsCount { get; set; }

    /// <summary>
    /// Compared with the last trip's lifetime figure in DistanceSinceLastTrip_km.
    /// </summary>
    public long LifetimeTotalDistanceUponShiftCompletionKm { get; set; }

    /// <summary>
    ///     Diagnostic information about the <see cref="ShiftStart" /> event.
    /// </summary>
    public MeterLifetimeTotalsExtended ShiftStartDiagnosticInfo { get; set; }

    /// <summary>
    ///     Diagnostic information about the <see cref="ShiftEnd" /> event.
    /// </summary>
    public MeterLifetimeTotalsExtended ShiftEndDiagnosticInfo { get; set; }

    /// <summary>
    /// The app's GPS odometer at shift start and end, in metres.
    /// </summary>
    public double GpsOdometerStart_m { get; set; }
    public double GpsOdometerEnd_m { get; set; }

    /// <summary>
    /// The meter's own record of the shift, kept with the app's record once the meter sends it.
    /// </summary>
    public ShiftDataExtended ShiftEndMeterInfo { get; set; }


    /// <summary>
    ///     Set to true once the client has received an acknowledgement that the meter shift details have been uploaded
    ///     to the webserver
    /// </summary>
    public bool IsMeterShiftDetailsAckReceived { get; set; }

    /// <summary>
    ///     The number of times the Driver has requested meter data.
    /// </summary>
    public uint AttemptsToRetrieveShiftData { get; set; }

    /// <summary>
    /// The constructor sets ShiftEnd to DateTime.MaxValue as the "not ended" marker, so any earlier
    /// end time counts as complete.
    /// </summary>
    public bool IsComplete => ShiftEnd < DateTime.MaxValue;

    /// <summary>
    /// A zero lifetime distance in the end totals is read as "no meter data yet", so a meter that
    /// truly reports zero would also look as if its data were missing.
    /// </summary>
    public bool HasMeterData => ShiftEndInfo.TotalDistanceMeters != 0;

    /// <summary>
    /// True for a numbered shift that has ended but whose end totals have not arrived; once
    /// HasMeterData is true this is false and IsAwaitingMeterShiftUploadAck takes over.
    /// </summary>
    public bool IsAwaitingDataFromMeter => ShiftNumber > 0 && IsComplete && !HasMeterData;

    public bool IsAwaitingMeterShiftUploadAck => HasMeterData && IsComplete && !IsMeterShiftDetailsAckReceived;

    public DateTime ShiftStart_local => ShiftStart.ToLocalTime();

    public DateTime ShiftEnd_local => ShiftEnd.ToLocalTime();

    public DateTime LastReceivedDateTime_local => LastReceivedDateTime.ToLocalTime();

    public string EndDateTimeString_local
    {
        get
        {
            // A shift ending on the same local day shows only the time; one that crosses midnight
            // gets the month and day prefixed as well.
            return ShiftEnd_local.Date == ShiftStart_local.Date
                ? ShiftEnd_local.ToString("HH:mm")
                : ShiftEnd_local.ToString("MMM dd, HH:mm");
        }
    }

    public string DateRange_localTime
    {
        get
        {
            // An open shift shows the localised "present" text instead of formatting its MaxValue
            // end time.
            return $"{ShiftStart_local:ddd, MMM dd, HH:mm} " +
                         $"— {(IsComplete ? EndDateTimeString_local : AppState.Language.Present)}";
        }
    }

    /// <summary>
    /// Booked trips are those that are neither street hails nor fixed price; fixed-price trips fall
    /// outside both the booked and street-hail groups and are totalled separately further down. The
    /// _price properties sum TotalFareCents and the _meterprice ones RealFareCents.
    /// </summary>
    public decimal ShiftBookedTrips_price =>
        Money.DecimalFromCents(
            MeterTrips.Values.Where(x => !x.IsStreetHail && !x.IsFixedPrice).Sum(x => x.TotalFareCents),
            AppState.CurrentCulture);

    public string ShiftBookedTrips_priceStr =>
        Money.DecimalToCurrencyString(ShiftBookedTrips_price, AppState.CurrentCulture);

    public decimal ShiftBookedTrips_meterprice =>
        Money.DecimalFromCents(
            MeterTrips.Values.Where(x => !x.IsStreetHail && !x.IsFixedPrice).Sum(x => x.RealFareCents),
            AppState.CurrentCulture);

    public string ShiftBookedTrips_meterpriceStr =>
        Money.DecimalToCurrencyString(ShiftBookedTrips_meterprice, AppState.CurrentCulture);

    public decimal ShiftStreetHails_price =>
        Money.DecimalFromCents(
            MeterTrips.Values.Where(x => x.IsStreetHail && !x.IsFixedPrice).Sum(x => x.TotalFareCents),
            AppState.CurrentCulture);

    public string ShiftStreetHails_priceStr =>
        Money.DecimalToCurrencyString(ShiftStreetHails_price, AppState.CurrentCulture);

    public decimal ShiftStreetHails_meterprice =>
        Money.DecimalFromCents(
            MeterTrips.Values.Where(x => x.IsStreetHail && !x.IsFixedPrice).Sum(x => x.RealFareCents),
            AppState.CurrentCulture);

    public string ShiftStreetHails_meterpriceStr =>
        Money.DecimalToCurrencyString(ShiftStreetHails_meterprice, AppState.CurrentCulture);

    /// <summary>
    /// Covers booked trips and street hails together, which makes it the sum of the two
    /// non-fixed-price meter prices above.
    /// </summary>
    public decimal ShiftTrips_NonFixedPrice_meterprice =>
        Money.DecimalFromCents(MeterTrips.Values.Where(x => !x.IsFixedPrice).Sum(x => x.RealFareCents),
            AppState.CurrentCulture);

    public string ShiftTrips_NonFixedPrice_meterpriceStr =>
        Money.DecimalToCurrencyString(ShiftTrips_NonFixedPrice_meterprice, AppState.CurrentCulture);

    public decimal ShiftFixedPriceTrips_price =>
        Money.DecimalFromCents(MeterTrips.Values.Where(x => x.IsFixedPrice).Sum(x => x.TotalFareCents),
            AppState.CurrentCulture);

    public string ShiftFixedPriceTrips_priceStr =>
        Money.DecimalToCurrencyString(ShiftFixedPriceTrips_price, AppState.CurrentCulture);

    public decimal ShiftFixedPriceTrips_meterprice =>
        Money.DecimalFromCents(MeterTrips.Values.Where(x => x.IsFixedPrice).Sum(x => x.RealFareCents),
            AppState.CurrentCulture);

    public string ShiftFixedPriceTrips_meterpriceStr =>
        Money.DecimalToCurrencyString(ShiftFixedPriceTrips_meterprice, AppState.CurrentCulture);

    public decimal ShiftTrips_price =>
        Money.DecimalFromCents(MeterTrips.Values.Sum(x => x.TotalFareCents), AppState.CurrentCulture);

    public decimal ShiftTrips_meterprice =>
        Money.DecimalFromCents(MeterTrips.Values.Sum(x => x.RealFareCents), AppState.CurrentCulture);

    public decimal ShiftTrips_surcharge =>
        Money.DecimalFromCents(MeterTrips.Values.Sum(x => x.CreditCardFeeCents), AppState.CurrentCulture);

    /// <summary>
    /// The cast to long selects the long overload of Sum for the promotion amounts.
    /// </summary>
    public decimal ShiftTrips_promotion =>
        Money.DecimalFromCents(MeterTrips.Values.Sum(x => (long)x.PromotionCents), AppState.CurrentCulture);

    public decimal ShiftTrips_extras =>
        Money.DecimalFromCents(MeterTrips.Values.Sum(x => x.ExtrasCents), AppState.CurrentCulture);

    public decimal ShiftTrips_tips =>
        Money.DecimalFromCents(MeterTrips.Values.Sum(x => x.TipsCents), AppState.CurrentCulture);

    public decimal ShiftTrips_tolls =>
        Money.DecimalFromCents(MeterTrips.Values.Sum(x => x.TollsCents), AppState.CurrentCulture);

    public decimal ShiftTrips_levies =>
        Money.DecimalFromCents(MeterTrips.Values.Sum(x => x.LeviesCents), AppState.CurrentCulture);

    public decimal ShiftTrips_total => Money.DecimalFromCents(MeterTrips.Values.Sum(x => x.TotalCents),
        AppState.CurrentCulture);

    /// <summary>
    /// These two sum decimal amounts directly, so no conversion from cents is applied.
    /// </summary>
    public decimal ShiftTrips_totalNonCashExSurcharge => MeterTrips.Values.Sum(x => x.NonCashAmountPaidExSurcharge);
    public decimal ShiftTrips_totalOwnerSurcharge => MeterTrips.Values.Sum(x => x.OwnerSurcharge);

    public decimal ShiftTrips_totalOwner => ShiftTrips_totalNonCashExSurcharge + ShiftTrips_promotion;

    /// <summary>
    /// Example: meter price 100.00, owner surcharge 2.00, non-cash paid ex surcharge 60.00 and
    /// promotion 5.00 give an owner total of 65.00 and a driver total of 100.00 + 2.00 − 65.00 =
    /// 37.00.
    /// </summary>
    public decimal ShiftTrips_totalDriver => ShiftTrips_meterprice + ShiftTrips_totalOwnerSurcharge - ShiftTrips_totalOwner;

    /// <summary>
    /// Counted from the meter's trip counters rather than from MeterTrips, so it relies on the end
    /// counter being at least the start counter.
    /// </summary>
    public uint ShiftTrips_count => ShiftEndInfo.TripsQuantity - ShiftStartInfo.TripsQuantity;

    public int ShiftBookedTrips_count => MeterTrips.Values.Count(x => !x.IsStreetHail && !x.IsFixedPrice);

    /// <summary>
    /// The _with_fixedPrice variants also count fixed-price trips in their group.
    /// </summary>
    public int ShiftBookedTrips_count_with_fixedPrice => MeterTrips.Values.Count(x => !x.IsStreetHail);

    public int ShiftStreetHails_count => MeterTrips.Values.Count(x => x.IsStreetHail && !x.IsFixedPrice);

    public int ShiftStreetHails_count_with_fixedPrice => MeterTrips.Values.Count(x => x.IsStreetHail);

    public int ShiftFixedPriceTrips_count => MeterTrips.Values.Count(x => x.IsFixedPrice);
    public int ShiftFixedPriceEditedTrips_count => MeterTrips.Values.Count(x => x.IsFixedPriceEdited);

    public int ShiftNonCashTrips_count => MeterTrips.Values.Count(x => !x.IsPaidByCash);

    public int ShiftNoJobChargeTrips_count => MeterTrips.Values.Count(x => x.IsNoJobCharge);

    /// <summary>
    /// Counts trips that have any non-zero tip, not the number of tips.
    /// </summary>
    public int ShiftTrips_tips_count => MeterTrips.Values.Count(x => x.TipsCents != 0);

    public int ShiftUnits_count => (int)(ShiftEndInfo.UnitsQuantity - ShiftStartInfo.UnitsQuantity);

    public decimal EndFare => Money.DecimalFromCents(ShiftEndInfo.FareCents, AppState.CurrentCulture);

    public decimal ShiftFareDifference =>
        Money.DecimalFromCents((long)(ShiftEndInfo.FareCents - ShiftStartInfo.FareCents), AppState.CurrentCulture);

    public uint LifetimeTrips_count => ShiftEndInfo.TripsQuantity;
    public uint LifetimeBookedTrips_count => 0;
    public uint LifetimeStreetHail_count => 0;
    public uint LifetimeFixedPriceTrips_count => 0;

    /// <summary>
    /// Integer division truncates: 12,999 m gives 12 km.
    /// </summary>
    public uint StartDistance_km => ShiftStartInfo.TotalDistanceMeters / 1000;
    public uint EndDistance_km => ShiftEndInfo.TotalDistanceMeters / 1000;
    /// <summary>
    /// The shift figures subtract metres before dividing, so start 1,500 m and end 3,400 m give 1
    /// km, whereas EndDistance_km − StartDistance_km would give 3 − 1 = 2.
    /// </summary>
    public uint ShiftTotalDistance_km => (ShiftEndInfo.TotalDistanceMeters - ShiftStartInfo.TotalDistanceMeters) / 1000;

    public uint StartHiredDistance_km => ShiftStartInfo.HiredDistanceMeters / 1000;
    public uint EndHiredDistance_km => ShiftEndInfo.HiredDistanceMeters / 1000;
    public uint ShiftHiredDistance_km => (ShiftEndInfo.HiredDistanceMeters - ShiftStartInfo.HiredDistanceMeters) / 1000;

    public uint StartForHireDistance_km => ShiftStartInfo.ForHireDistanceMeters / 1000;
    public uint EndForHireDistance_km => ShiftEndInfo.ForHireDistanceMeters / 1000;
    public uint ShiftForHireDistance_km => (ShiftEndInfo.ForHireDistanceMeters - ShiftStartInfo.ForHireDistanceMeters) / 1000;

    /// <summary>
    /// "Control" distance is the passenger-onboard distance.
    /// </summary>
    public uint StartControlDistance_km => ShiftStartInfo.PassengerOnboardDistanceMeters / 1000;
    public uint EndControlDistance_km => ShiftEndInfo.PassengerOnboardDistanceMeters / 1000;
    public uint ShiftControlDistance_km => (ShiftEndInfo.PassengerOnboardDistanceMeters - ShiftStartInfo.PassengerOnboardDistanceMeters) / 1000;

    /// <summary>
    /// Lifetime figures read the end totals alone, without subtracting the start.
    /// </summary>
    public uint LifetimeTotalDistance_km => ShiftEndInfo.TotalDistanceMeters / 1000;
    public uint LifetimeHiredDistance_km => ShiftEndInfo.HiredDistanceMeters / 1000;
    public uint LifetimeControlDistance_km => ShiftEndInfo.PassengerOnboardDistanceMeters / 1000;

    public long DistanceSinceLastTrip_km
    {
        get
        {
            // Takes the last trip in the dictionary's enumeration order.
            var lastTrip = MeterTrips.Values.LastOrDefault();
            if (lastTrip == null)
            {
                // With no trips, the whole shift distance counts as distance since the last trip.
                return ShiftTotalDistance_km;
            }

            long distanceSinceLastTrip = LifetimeTotalDistanceUponShiftCompletionKm - lastTrip.LifetimeTotalDistanceUponTripCompletionKm;
            // A negative difference is clamped to 0.
            return Math.Max(distanceSinceLastTrip, 0);
        }
    }

    /// <summary>
    ///     All trips created in the period of this shift, keyed for look-up of individual trips.
    /// </summary>
    public Dictionary<ulong, MeterTripDetailsExtended> MeterTrips { get; } = new();

    /// <summary>
    ///     The number of the car record in the fleet database.
    /// </summary>
    public string MeterCarNumber { get; set; } = "";

    /// <summary>
    /// These three stay null until AccumulateItemisedItems runs, and each call replaces them.
    /// </summary>
    public Dictionary<string, uint> ShiftItemisedLevies { get; private set; }

    public Dictionary<string, uint> ShiftItemisedExtras { get; private set; }

    public Dictionary<string, uint> ShiftItemisedTolls { get; private set; }

    public ShiftDataExtended()
    {
        Id = Guid.NewGuid();
        // IsComplete depends on this MaxValue marker, and IsAwaitingDataFromMeter depends on it
        // through IsComplete.
        ShiftEnd = DateTime.MaxValue;
        LastReceivedDateTime = DateTime.MaxValue;
        ShiftStartInfo = new MeterLifetimeTotals();
        // Gives HasMeterData an object to read before any meter data arrives.
        ShiftEndInfo = new MeterLifetimeTotals();
        RawData = Array.Empty<byte>();
    }

    /// <summary>
    /// Truncates the key to fit the printer's character limit.
    /// </summary>
    public string TruncateKey(string key, int printerCharactersLength)
    {
        // Ten characters are taken off the width first. Example: a width of 32 leaves 22, so a
        // 30-character name becomes its first 22 characters plus "...". A width below 10 makes the
        // range negative and the slice throws, so callers need a width of at least 10.
        printerCharactersLength -= 10;
        if (key.Length <= printerCharactersLength)
        {
            return key;
        }

        return key[..printerCharactersLength] + "...";
    }

    public void AccumulateItemisedItems(int printerCharactersLength)
    {
        // Fresh dictionaries on each call keep repeated calls from adding the same trips twice.
        ShiftItemisedLevies = new Dictionary<string, uint>();
        ShiftItemisedExtras = new Dictionary<string, uint>();
        ShiftItemisedTolls = new Dictionary<string, uint>();

        string key = "";

        foreach (var trip in MeterTrips)
        {
            foreach (var levy in trip.Value.ItemisedLevies)
            {
                // Names that truncate to the same text merge into one entry, with their amounts
                // added together.
                key = TruncateKey(levy.Name, printerCharactersLength);

                if (ShiftItemisedLevies.TryGetValue(key, out var currentValue))
                {
                    ShiftItemisedLevies[key] = currentValue + levy.PriceCents;
                }
                else
                {
                    // The key was just found absent, so TryAdd always adds it here.
                    ShiftItemisedLevies.TryAdd(key, levy.PriceCents);
                }
            }

            foreach (var extra in trip.Value.ItemisedExtras)
            {
                key = TruncateKey(extra.Name, printerCharactersLength);

                if (ShiftItemisedExtras.TryGetValue(key, out var currentValue))
                {
                    ShiftItemisedExtras[key] = currentValue + extra.PriceCents;
                }
                else
                {
                    ShiftItemisedExtras.TryAdd(key, extra.PriceCents);
                }
            }

            foreach (var toll in trip.Value.ItemisedTolls)
            {
                key = TruncateKey(toll.Name, printerCharactersLength);

                if (ShiftItemisedTolls.TryGetValue(key, out var currentValue))
                {
                    ShiftItemisedTolls[key] = currentValue + toll.PriceCents;
                }
                else
                {
                    ShiftItemisedTolls.TryAdd(key, toll.PriceCents);
                }
            }
        }
    }

    /// <summary>
    /// Gets counts as a tuple: Item1 will be the count of items in the Tolls collections, Item2 the count of items in the Levies collections.
    /// </summary>
    public (int, int) GetTollsAndLeviesCount()
    {
        // Counts itemised entries across all trips, not distinct names or amounts; the tuple puts
        // tolls first and levies second.
        var tolls = 0;
        var levies = 0;

        foreach (var trip in MeterTrips)
        {
            levies += trip.Value.ItemisedLevies.Count;
            tolls += trip.Value.ItemisedTolls.Count;
        }

        return (tolls, levies);
    }
}
