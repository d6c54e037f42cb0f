/*
 * Builds the flat string-keyed dictionaries that make up analytics events, using short keys and
 * numeric flags. The Get* helpers read live AppState, JobData and tariff objects into sections
 * such as dispatch, fleet, shift, devices, trip, fares and payments. ToDictionary(type) joins the
 * sections held on an AppAnalytics into one payload, adding a header, the current GPS fix, one key
 * per payment and summed meter diagnostics. The message/data overloads then append caller data
 * without replacing any existing key. Clone and CopyTo take shallow copies of the sections, and
 * most builders catch exceptions and return a small caller/message dictionary, so a failing
 * section shows up in the payload instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TaxiTabletUniversal.Core.Analytics.Enums;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.ClientProtocol.Tolls;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.SettlementServices.Models;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.Analytics.Extensions;

public static class AppAnalyticsExtensions
{
    /// <summary>
    /// Key for the optional event message. It is written only when that key is not already in the
    /// payload.
    /// </summary>
    private const string EventMessage = "message";

    /// <summary>
    /// Replaces each section on target with a new collection holding the same entries as source.
    /// Nothing is merged with target's old contents, and the nested values stay shared between the
    /// two objects. A null section on source makes the collection constructor throw
    /// ArgumentNullException.
    /// </summary>
    public static void CopyTo(this AppAnalytics source, AppAnalytics target)
    {
        target.Dispatch = Clone(source.Dispatch);
        target.Fleet = Clone(source.Fleet);
        target.Shift = Clone(source.Shift);
        target.Devices = Clone(source.Devices);
        target.Trip = Clone(source.Trip);
        target.Tariffs = Clone(source.Tariffs);
        target.Meter = Clone(source.Meter);
        target.Fares = Clone(source.Fares);
        target.Tolls = Clone(source.Tolls);
        target.Extras = Clone(source.Extras);
        target.Payments = Clone(source.Payments);
        target.Caches = Clone(source.Caches);
        // Only the outer list is new here; target and source still share the same inner diagnostic
        // dictionaries.
        target.Diagnostics = new List<Dictionary<string, object>>(source.Diagnostics);
    }

    /// <summary>
    /// Lists the same sections as CopyTo, so a section added to AppAnalytics has to be added in
    /// both places or it will be dropped from copies.
    /// </summary>
    public static AppAnalytics Clone(this AppAnalytics source)
    {
        return new AppAnalytics
        {
            Dispatch = Clone(source.Dispatch),
            Fleet = Clone(source.Fleet),
            Shift = Clone(source.Shift),
            Devices = Clone(source.Devices),
            Trip = Clone(source.Trip),
            Tariffs = Clone(source.Tariffs),
            Meter = Clone(source.Meter),
            Fares = Clone(source.Fares),
            Tolls = Clone(source.Tolls),
            Extras = Clone(source.Extras),
            Payments = Clone(source.Payments),
            Caches = Clone(source.Caches),
            Diagnostics = new List<Dictionary<string, object>>(source.Diagnostics),
        };
    }

    public static Dictionary<string, object> Clone(this Dictionary<string, object> source)
    {
        // Shallow copy: keys are copied, but object values are the same references as in source.
        return new Dictionary<string, object>(source);
    }

    public static KeyValuePair<string, object> Clone(this KeyValuePair<string, object> source)
    {
        // KeyValuePair is a struct, so this yields an equal pair whose Value still refers to the
        // same object.
        return new KeyValuePair<string, object>(source.Key, source.Value);
    }

    public static List<KeyValuePair<string, object>> Clone(this List<KeyValuePair<string, object>> source)
    {
        return new List<KeyValuePair<string, object>>(source);
    }

    public static List<Dictionary<string, object>> Clone(this List<Dictionary<string, object>> source)
    {
        return new List<Dictionary<string, object>>(source);
    }

    public static Dictionary<string, Tuple<string, long>> Clone(this Dictionary<string, Tuple<string, long>> source)
    {
        // Tuple items are read-only, so sharing the tuple instances between the copy and source
        // cannot leak later edits.
        return new Dictionary<string, Tuple<string, long>>(source);
    }

    /// <summary>
    /// Assembles the full event payload from the sections already stored on source. Only the header
    /// and "gps" are read fresh at call time, so the position reflects the moment of serialization
    /// and not the moment the sections were captured.
    /// </summary>
    public static Dictionary<string, object> ToDictionary(this AppAnalytics source, AppAnalyticsType type)
    {
        try
        {
            // Header block. "ts" is stored as a string here, while the toll and message builders
            // store their timestamps as numbers.
            var analytic = new Dictionary<string, object>
            {
                /* type analytics of the event within your app custom parameter */
                { "t", type.ToString().ToLower() },
                /* time stamp custom parameter */
                { "ts", DateTime.Now.ToUnixEpochTime().ToString() },
                /* application name custom parameter */
                { "an", "DriverApp" }
            };

            var result = new Dictionary<string, object>
            {
                { "analytic", analytic }, 
                { "dispatch", source.Dispatch }, 
                { "fleet", source.Fleet }, 
                { "shift", source.Shift },
                { "devices", source.Devices }, 
                { "gps", GetCurrentGps() }, 
                { "trip", source.Trip },
                { "tariffs", source.Tariffs },
                { "meter", source.Meter },
                { "fares", source.Fares },
                {
                    "tolls",
                    source.Tolls.Select(t => new Dictionary<string, object>
                    {
                        { t.Key, t.Value }
                    }).ToList()
                },
                {
                    "extras",
                    source.Extras.Select(t => new Dictionary<string, object>
                    {
                        { t.Key, t.Value }
                    }).ToList()
                }
            };

            // Counter giving each payment its own top-level key, since a dictionary cannot hold
            // "payments" twice.
            int pIndex = 0;

            source.Payments
                .ForEach(payment =>
                {
                    // Three payments give the keys "payments", "payments1" and "payments2". An
                    // empty Payments list adds no payments key at all.
                    result.Add(pIndex == 0 ? "payments" : $"payments{pIndex}", payment);
                    pIndex++;
                });

            // Diagnostics are reduced to six rounded totals instead of sending every per-segment
            // entry.
            result.Add("diagnostics", source.Diagnostics.ToSumAndSimplifyDictionary());

            return result;
        }
        catch (Exception e)
        {
            // Any failure while building discards the whole payload and leaves only these two
            // keys. The message/data overload still appends its entries onto this error result.
            return new Dictionary<string, object>
            {
                { "method", "AppAnalyticExtensions.ToDictionary()" },
                { "exception", e.Message }
            };
        }
    }

    public static Dictionary<string, object> ToDictionary(this AppAnalytics source, AppAnalyticsType type, Dictionary<string, object> data)
    {
        // Passes an empty message, so no "message" key is added by this path.
        return ToDictionary(source, type, string.Empty, data);
    }

    public static Dictionary<string, object> ToDictionary(this AppAnalytics source, AppAnalyticsType type, string message, Dictionary<string, object> data)
    {
        // Base keys take priority: everything added below is skipped when its key already exists,
        // so caller data can never overwrite "analytic", "gps" or a section.
        var result = source.ToDictionary(type);

        // The message goes in before data is merged. If data also carries "message", the data
        // value is ignored when a non-empty message was passed and is used otherwise.
        if (!string.IsNullOrEmpty(message) && !result.ContainsKey(EventMessage))
        {
            result[EventMessage] = message;
        }

        // A null or empty data dictionary returns the base payload, plus any message.
        if (data == null || data.Count == 0)
        {
            return result;
        }

        foreach (var kvp in data)
        {
            if (!result.ContainsKey(kvp.Key))
            {
                // Null values become empty strings, so every merged key carries a non-null value.
                result.Add(kvp.Key, kvp.Value ?? string.Empty);
            }
        }

        return result;
    }

    public static Dictionary<string, object> ToDictionary(this TollEventReport source)
    {
        // Any IsEnabled value other than true produces 0 in "ie".
        return new Dictionary<string, object>
        {
            { "ts", source.TimeStamp.ToUnixEpochTime() },
            { "ti", source.TriggerId },
            { "gn", source.GantryName ?? string.Empty },
            { "ji", source.JobIndex },
            { "xpc", source.ExtraPriceCents },
            { "tpc", source.TotalPriceCents },
            { "ie", source.IsEnabled == true ? 1 : 0 },
            { "v", source.TollPricingFileVersion }
        };
    }

    public static Dictionary<string, object> ToDictionary(this TollEvent source, ulong jobNumber, int streetHailRef, bool manual)
    {
        // No try/catch here, so a null TollGantry or TollTrigger throws to the caller instead of
        // returning an error dictionary.
        return new Dictionary<string, object>
        {
            { "jn", jobNumber },
            { "shr", streetHailRef is int.MinValue or int.MaxValue ? -1 : streetHailRef },
            { "tgid", source.TollGantry.ID },
            { "tgn", source.TollGantry.Name },
            { "xpc", Money.CentsToCurrencyString(source.ExtraPriceCents, AppState.CurrentCulture, false) },
            { "tpc", Money.CentsToCurrencyString(source.TotalPriceCents, AppState.CurrentCulture, false) },
            { "eb", source.TollGantry.IsEventBased == true ? 1 : 0 },
            { "a", source.TollGantry.AngleThreshold },
            { "dpc", Money.CentsToCurrencyString(source.TollTrigger.DefaultPriceCents, AppState.CurrentCulture, false) },
            { "dcm", Money.CentsToCurrencyString(source.TollTrigger.DistanceCompensationMeters, AppState.CurrentCulture, false) },
            { "pre", source.TollTrigger.PreTriggerGantryID },
            { "post", source.TollTrigger.TriggerGantryID },
            { "manual", manual == true ? 1 : 0 }
        };
    }

    public static Dictionary<string, object> ToDictionary(this TollGantry source)
    {
        // Minimal gantry identity containing only the id and name.
        return new Dictionary<string, object>
        {
            { "tgid", source.ID },
            { "tgn", source.Name },
        };
    }

    /// <summary>
    /// Uses the raw values with keys "long" and "skph", whereas GetCurrentGps rounds its values and
    /// uses "lon" and "kmph".
    /// </summary>
    public static Dictionary<string, object> ToDictionary(this GPSLocation location)
    {
        try
        {
            return new Dictionary<string, object>
            {
                { "lat", location.Latitude },
                { "long", location.Longitude },
                { "skph", location.Speed_KmPerHr },
                { "b", location.Bearing },
                { "erm", location.ErrorRadius_m }
            };
        }
        catch (Exception e)
        {
            // On failure the "o" entry records this method's member name, ToDictionary.
            return GetException(e);
        }
    }

    public static Dictionary<string, object> ToDictionary(this MeterSpecialExtra extra)
    {
        try
        {
            return new Dictionary<string, object>
            {
                { "n", extra.Label },
                { "p", extra.Price },
            };
        }
        catch (Exception e)
        {
            return GetException(e);
        }
    }

    public static Dictionary<string, object> ToDictionary(this IODevice device)
    {
        try
        {
            // Booleans are encoded as 1/0 so that every flag in the payload is numeric.
            return new Dictionary<string, object>
            {
                { "n", device.DeviceName },
                { "addr", device.AddressName },
                { "v", device.IsVerified ? 1 : 0 },
                { "cfg", device.IsConfigured ? 1 : 0 },
                { "c", device.IsConnected ? 1 : 0 },
                { "ca", device.IsConnectAllowed ? 1 : 0 },
            };
        }
        catch (Exception e)
        {
            return GetException(e);
        }
    }

    public static Dictionary<string, object> ToDictionary(this Device device)
    {
        try
        {
            // Same shape as the IODevice overload, but without the address and verified entries.
            return new Dictionary<string, object>
            {
                { "n", device.DeviceName },
                { "cfg", device.IsConfigured ? 1 : 0 },
                { "c", device.IsConnected ? 1 : 0 },
                { "ca", device.IsConnectAllowed ? 1 : 0 },
            };
        }
        catch (Exception e)
        {
            return GetException(e);
        }
    }

    public static Dictionary<string, object> ToDictionary(this TripItem source, int responseCode, string reasonPhrase)
    {
        try
        {
            // A null BookingId is sent as an empty string.
            return new Dictionary<string, object>
            {
                { "si", source.ShiftId },
                { "ti", source.TripId },
                { "jn", source.BookingId ?? string.Empty },
                { "rc", responseCode },
            };
        }
        catch (Exception e)
        {
            return GetException(e);
        }
    }
    
    public static Dictionary<string, object> ToDictionary(this MessageData source)
    {
        // No try/catch, so a null source throws to the caller.
        return new Dictionary<string, object>
        {
            { "id", source.MessageID },
            { "ts", source.MessageDateTime.ToUnixEpochTime() },
            { "mt", source.MessageTitle },
        };
    }
    
    /// <summary>
    /// Nests source under one key. The dictionary is not copied, so later changes to source appear
    /// in the result.
    /// </summary>
    public static Dictionary<string, object> ToDictionary(this Dictionary<string, object> source, string name)
    {
        return new Dictionary<string, object>
        {
            { name, source }
        };
    }

    /// <summary>
    /// Turns an error dictionary into the pair list that GetExtras and GetTolls return, so their
    /// catch blocks can match the method's return type.
    /// </summary>
    private static List<KeyValuePair<string, object>> ToKeyValuePairList(this Dictionary<string, object> source)
    {
        return source.Select(x => new KeyValuePair<string, object>(x.Key, x.Value)).ToList();
    }

    public static Dictionary<string, object> GetTripIssues(int queryId, string queryReason, bool cancelVoiceRequest)
    {
        return new Dictionary<string, object>
        {
            { "qi", queryId },
            { "qr", queryReason },
            { "cvr", cancelVoiceRequest == true ? 1 : 0 }
        };
    }

    public static Dictionary<string, object> GetDispatch()
    {
        try
        {
            // "ds" joins server and port as "uri:port". A null anywhere in the AppState chain ends
            // in the catch block.
            return new Dictionary<string, object>
            {
                { "uuid", AppState.NativeSystem.DeviceID },
                { "ds", $"{AppState.StorageSecure.DispatchServerUri}:{AppState.StorageSecure.DispatchServerPort}" },
                { "aid", AppState.StorageSecure.AssetId },
                { "sdi", AppState.Vehicle.SystemId },
                { "cid", AppState.Vehicle.CityId }
            };
        }
        catch (Exception e)
        {
            return GetException(e);
        }
    }

    public static Dictionary<string, object> GetFleet()
    {
        try
        {
            // Returns an empty section when there is no vehicle or no fleet settings. If the fleet
            // lookup by PrimaryFleetSequenceNumber throws, the catch returns the error dictionary
            // instead.
            return AppState.Vehicle != null &&
                   AppState.ConfigModules.FleetsSettings != null
                ? new Dictionary<string, object>
                {
                    { "id", AppState.Vehicle.PrimaryFleetSequenceNumber },
                    { "fn", AppState.ConfigModules.FleetsSettings[AppState.Vehicle.PrimaryFleetSequenceNumber].FleetName }
                }
                : new Dictionary<string, object>();
        }
        catch (Exception e)
        {
            return GetException(e);
        }
    }

    public static Dictionary<string, object> GetShift(out Guid shiftId)
    {
        // Assigned before the try, so the out value is set even when building the dictionary
        // fails. If AppState.Vehicle is null here, the exception reaches the caller.
        shiftId = AppState.Vehicle.DriverShiftId;

        try
        {
            return new Dictionary<string, object>
            {
                { "ivt", AppState.IsIvtVehicle ? 1 : 0 },
                { "vid", AppState.Vehicle.VehicleID },
                { "cn", AppState.Vehicle.CarNumber },
                { "adm", GlobalState.IsAdmin ? 1 : 0 },
                { "sid", shiftId },
                { "did", AppState.Vehicle.DriverID },
                { "dn", AppState.Vehicle.DriverNumber }
            };
        }
        catch (Exception e)
        {
            return GetException(e);
        }
    }

    public static Dictionary<string, object> GetDevices()
    {
        try
        {
            // Returns an empty section unless all four services exist, because every status below
            // reads at least one of them.
            if (AppState.CommsUdp == null ||
                AppState.Location == null ||
                AppState.Devices == null ||
                AppState.NativeSystem == null)
            {
                return new Dictionary<string, object>();
            }

            // Three states: 1 means connected to base, -1 means offline mode, and 0 means neither.
            int isConnectedToBase = AppState.CommsUdp.IsConnectedToBase
                ? 1
                : AppState.CommsUdp.IsInOfflineMode
                    ? -1
                    : 0;

            int isGpsValid = AppState.Location.IsGpsValid ? 1 : 0;

            // Optional devices share one encoding: 1 means configured and connected, 0 means
            // configured but not connected, and -1 means not configured.
            int isMeterConfigured = AppState.Devices.IsMeterConfigured
                ? AppState.Devices.IsMeterConnected ? 1 : 0
                : -1;

            int isPrinterConfigured = AppState.Devices.IsPrinterConfigured
                ? AppState.Devices.IsPrinterConnected ? 1 : 0
                : -1;

            int isCardReaderConfigured = AppState.Devices.IsCardReaderConfigured
                ? AppState.Devices.IsCardReaderConnected ? 1 : 0
                : -1;

            // Alarms count as 1 only when none of the configured alarms is disconnected.
            int isAlarmConfigured = AppState.Devices.IsAnyAlarmConfigured
                ? !AppState.Devices.IsAnyConfiguredAlarmDisconnected ? 1 : 0
                : -1;

            // Here -1 means Bluetooth is unsupported, not that it is unconfigured.
            int isBleEnabled = AppState.Devices.IsBluetoothSupported
                ? AppState.Devices.IsBluetoothEnabled ? 1 : 0
                : -1;

            // A fixed array of SIM present (1/0), signal strength and active network info. When no
            // network manager is available it becomes [-1, -1, "Undefined"].
            object[] networkInfo = AppState.CommsUdp.TryGetNetworkManager(out INetworkManager networkManager)
                ? [networkManager.HasSimInstalled ? 1 : 0, networkManager.CurrentSignalStrength, networkManager.GetActiveNetworkInfo()]
                : [-1, -1, "Undefined"];

            // Only reports 0 when a power manager is found and the battery is below 19. A battery
            // of 18 gives 0, a battery of 19 gives 1, and a missing power manager also gives 1.
            int powerLevel = AppState.NativeSystem.TryGetPowerManager(out IPowerManager powerManager) &&
                             powerManager.BatteryLevel < 19
                ? 0
                : 1;

            int isRoofLightConfigured = AppState.Devices.IsRoofLightControlDeviceConfigured
                ? AppState.Devices.IsRoofLightControlDeviceConnected ? 1 : 0
                : -1;

            return new Dictionary<string, object>
            {
                { "data", isConnectedToBase },
                { "gps", isGpsValid },
                { "meter", isMeterConfigured },
                { "printer", isPrinterConfigured },
                { "card", isCardReaderConfigured },
                { "alarm", isAlarmConfigured },
                { "ble", isBleEnabled },
                { "network", networkInfo },
                { "power", powerLevel },
                { "rooflight", isRoofLightConfigured }
            };
        }
        catch (Exception e)
        {
            return GetException(e);
        }
    }

    public static Dictionary<string, object> GetTrip(JobData source)
    {
        try
        {
            return new Dictionary<string, object>
            {
                { "id", source.TripId },
                { "jn", source.JobNumber },
                { "shr", source.StreetHailRef is int.MinValue or int.MaxValue ? -1 : source.StreetHailRef },
                { "ish", source.IsStreetHail ? 1 : 0 },
                { "imh", source.IsMultiHire ? 1 : 0 },
                { "ifp", source.IsFixedPrice ? 1 : 0 },
                { "ibfp", source.IsBaseFixedPrice ? 1 : 0 },
                { "idfp", source.IsDriverFixedPrice ? 1 : 0 },
                { "idpp", source.IsPrepaidDriverFixedPrice ? 1 : 0 },
                { "idsf", source.IsDriverSetFare ? 1 : 0 },
                { "sm", source.IsSoftMeterVisible ? 1 : 0 },
                { "hd", source.IsHideSoftmeterFareDisplay ? 1 : 0 },
                { "cnp", source.IsIvtCnp ? 1 : 0 },
            };
        }
        catch (Exception e)
        {
            return GetException(e);
        }
    }

    public static Dictionary<string, object> GetTariffs()
    {
        // Empty when the soft meter is hidden or has no current tariff. This method has no catch,
        // so a null AppState.SoftMeter throws to the caller.
        return !AppState.SoftMeter.IsVisible || AppState.SoftMeter.CurrentTariff == null
            ? new Dictionary<string, object>()
            : GetTariffs(AppState.SoftMeter.CurrentTariff);
    }

    public static Dictionary<string, object> GetTariffs(SoftMeterTariff tariff)
    {
        try
        {
            // Null check inside the try, so callers of this overload get an empty section rather
            // than an error dictionary.
            if (tariff == null)
            {
                return new Dictionary<string, object>();
            }

            // Rates are formatted with "F2" in the current culture, so 1.5 becomes "1.50" or
            // "1,50" depending on the separator. "ff" stays a raw value and "er" is converted to
            // cents using the invariant culture.
            return new Dictionary<string, object>
            {
                { "ti", tariff.TariffId },
                { "tn", tariff.TariffNumber },
                { "ff", tariff.FlagFall },
                { "ffd", tariff.FlagFallDistance.ToString("F2") },
                { "fft", tariff.FlagFallTime.ToString("F2") },
                { "er", Money.DecimalToCents((decimal)tariff.ExtraRate, System.Globalization.CultureInfo.InvariantCulture) },
                { "tr", tariff.TimeRate.ToString("F2") },
                { "wtr", tariff.WaitingTimeRate.ToString("F2") },
                { "jtr", tariff.JourneyTimeRate.ToString("F2") },
                { "st", tariff.SpeedThreshold.ToString("F2") },
                { "dr1", tariff.DistanceRate1.ToString("F2") },
                { "di", tariff.DropInterval.ToString("F2") }
            };
        }
        catch (Exception e)
        {
            return GetException(e);
        }
    }

    public static Dictionary<string, object> GetMeter()
    {
        try
        {
            var meter = AppState.SoftMeter;

            // Every figure is a two-decimal string, so the payload shows readings as text, not as
            // numbers.
            return new Dictionary<string, object>
            {
                { "ffd", meter.FlagFallDistance.ToString("F2") },
                { "fft", meter.FlagFallTime.ToString("F2") },
                { "fd", meter.FareDistance.ToString("F2") },
                { "td", meter.TotalDistance.ToString("F2") },
                { "wt", meter.WaitingTime.ToString("F2") },
                { "jt", meter.JourneyTime.ToString("F2") },
                { "ft", meter.FareTime.ToString("F2") },
            };
        }
        catch (Exception e)
        {
            return GetException(e);
        }
    }

    public static Dictionary<string, object> GetArea(LocationData location)
    {
        try
        {
            // Area and rank types are sent by enum name, and a null AreaName becomes an empty
            // string.
            return new Dictionary<string, object>
            {
                { "an", location.AreaNumber },
                { "nn", location.AreaName ?? string.Empty },
                { "rn", location.RankNumber },
                { "cat", location.ContainingAreaType.ToString() },
                { "crt", location.ContainingRankType.ToString() },
            };
        }
        catch (Exception e)
        {
            return GetException(e);
        }
    }

    public static List<Dictionary<string, object>> GetMeterDiagnostics()
    {
        // These are the per-segment dictionaries that ToSumAndSimplifyDictionary later adds up.
        return AppState.SoftMeter.GetDiagnosticsDictionaryList();
    }

    public static List<KeyValuePair<string, object>> GetExtras(JobData source)
    {
        try
        {
            // The property pattern covers both null and empty lists and returns an empty list for
            // each. Otherwise each extra becomes a name-to-cents pair.
            return source.ItemisedExtras is {Count: > 0}
                ? source.ItemisedExtras.Select(i => new KeyValuePair<string, object>(i.Name, i.PriceCents)).ToList()
                : [];
        }
        catch (Exception e)
        {
            // The error comes back as "o"/"m" pairs, so the caller still gets a list.
            return GetException(e).ToKeyValuePairList();
        }
    }

    public static List<KeyValuePair<string, object>> GetTolls(JobData source)
    {
        try
        {
            // Same null/empty handling as GetExtras, with each toll becoming a name-to-cents pair.
            return source.ItemisedTolls is {Count: > 0}
                ? source.ItemisedTolls.Select(i => new KeyValuePair<string, object>(i.Name, i.PriceCents)).ToList()
                : [];
        }
        catch (Exception e)
        {
            // The error comes back as "o"/"m" pairs, the same way as in GetExtras.
            return GetException(e).ToKeyValuePairList();
        }
    }

    public static Dictionary<string, object> GetFares(JobData source)
    {
        try
        {
            // All amounts are in cents. A null JobPacket makes the "poc" lookup throw, and the
            // whole section is replaced by the error dictionary.
            return new Dictionary<string, object>
            {
                { "fp", source.FixedPriceCents },
                { "ff", source.FlagFallCents },
                { "f", source.FareCents },
                { "toll", source.TollCents },
                { "ex", source.ExtrasCents },
                { "lv", source.LeviesCents },
                { "tax", source.TaxCents },
                { "tip", source.TipTotalCents },
                { "disc", source.DiscountCents },
                { "promo", source.PromotionCents },
                { "ttl", source.TotalCents },
                { "poc", source.JobPacket.POCTemplateID },
            };
        }
        catch (Exception e)
        {
            return GetException(e);
        }
    }

    public static List<Dictionary<string, object>> GetPayments(JobData source)
    {
        try
        {
            List<Dictionary<string, object>> result = new List<Dictionary<string, object>>();

            // Builds one dictionary per finalized payment, in list order.
            source.FinalizedPayments.ForEach(p =>
            {
                result.Add(new Dictionary<string, object>
                {
                    { "t", p.GetPaymentTypeName() },
                    { "dmg", p.PaymentTerminalResponse != null ? 1 : 0 },
                    { "id", p.Id },
                    { "pt", p.GetCardType() },
                    { "amt", p.AuthorizedPaymentCents },
                });
            });

            return result;
        }
        catch (Exception e)
        {
            // A failure throws away any payments already built and returns a one-element list
            // holding the error.
            return new List<Dictionary<string, object>> { GetException(e) };
        }
    }

    public static Dictionary<string, object> GetCurrentGps()
    {
        try
        {
            // Zero Ticks on the current fix is treated like having no location, so the section
            // stays empty instead of sending zeroed coordinates.
            if (AppState.Location is null ||
                AppState.Location.Current.GpsLocation.Ticks == 0)
            {
                return new Dictionary<string, object>();
            }

            var gps = AppState.Location.Current.GpsLocation;

            return new Dictionary<string, object>
            {
                { "lat", Math.Round(gps.Latitude, 7) },
                { "lon", Math.Round(gps.Longitude, 7) },
                { "erm", Math.Round(gps.ErrorRadius_m, 2) },
                { "kmph", Math.Round(gps.Speed_KmPerHr, 2) },
                { "bearing", Math.Round(gps.Bearing, 2) },
                { "gv", AppState.Location.IsGpsValid ? 1 : 0 },
                { "ga", gps.IsGeoAccurate ? 1 : 0 },
                { "an", AppState.Location.Current.AreaNumber }
            };
        }
        catch (Exception e)
        {
            return GetException(e);
        }
    }

    public static string GetPaymentTypeName(this PaymentDetails payment)
    {
        // Null or any unlisted subtype falls through the discard pattern to "unknown".
        return payment switch
        {
            AccountPaymentDetails => "account",
            CashPaymentDetails => "cash",
            CreditCardPaymentDetails => "card",
            SubsidyPaymentDetails => "subsidy",
            _ => "unknown"
        };
    }

    public static string GetCardType(this PaymentDetails payment)
    {
        // Only a Fusion PaymentResponse can supply a brand. Any other or missing terminal response
        // falls back to PaymentType.
        if (!(payment.PaymentTerminalResponse is DataMeshGroup.Fusion.Model.PaymentResponse response))
        {
            return payment.PaymentType;
        }

        // If any link in the chain is null, the result falls back to PaymentType.
        return response.PaymentResult?.PaymentInstrumentData?.CardData?.PaymentBrand ?? payment.PaymentType;
    }

    public static string GetNetworkSignalLevelDescription(this int level)
    {
        // Levels 0–4 get names and anything else is echoed. For example 7 gives "Level7" and -1
        // gives "Level-1".
        return level switch
        {
            0 => "None",
            1 => "Poor",
            2 => "Moderate",
            3 => "Good",
            4 => "Great",
            _ => $"Level{level}",
        };
    }

    public static string GetTollGantryActivationName(this byte activationEvent)
    {
        // Codes 1, 3 and 5 map to the meter-on names, and 2, 4 and 6 to the meter-off names. Any
        // other byte gives "Undefined".
        return activationEvent == 2
            ? "MeterOffInArea"
            : activationEvent == 1
                ? "MeterOnInArea"
                : activationEvent == 4
                    ? "EnterAreaWithMeterOff"
                    : activationEvent == 3
                        ? "EnterAreaWithMeterOn"
                        : activationEvent == 6
                            ? "LeaveAreaWithMeterOff"
                            : activationEvent == 5
                                ? "LeaveAreaWithMeterOn"
                                : "Undefined";
    }

    /// <summary>
    /// Adds up six named readings across all diagnostic dictionaries. A missing key adds 0, and an
    /// empty list returns all six keys at 0.0.
    /// </summary>
    public static Dictionary<string, object> ToSumAndSimplifyDictionary(this List<Dictionary<string, object>> source)
    {
        try
        {
            var sumDictionary = new Dictionary<string, object>
            {
                {"bd", 0.0m},
                {"bt", 0.0m},
                {"dc", 0.0m},
                {"tc", 0.0m},
                {"lgps", 0.0m},
                {"rgps", 0.0m}
            };

            foreach (var diagnostic in source)
            {
                // Each value is unboxed as decimal, so a reading stored as another numeric type
                // throws InvalidCastException. The catch then replaces the whole summary with the
                // error dictionary.
                sumDictionary["bd"] = (decimal)sumDictionary["bd"] +
                                      (diagnostic.TryGetValue("Billable distance", out var bd) ? (decimal)bd : 0.0m);

                sumDictionary["bt"] = (decimal)sumDictionary["bt"] +
                                      (diagnostic.TryGetValue("Billable time", out var bt) ? (decimal)bt : 0.0m);

                sumDictionary["dc"] = (decimal)sumDictionary["dc"] +
                                      (diagnostic.TryGetValue("Distance Contribution", out var dc)
                                          ? (decimal)dc
                                          : 0.0m);

                sumDictionary["tc"] = (decimal)sumDictionary["tc"] +
                                      (diagnostic.TryGetValue("Time Contribution", out var tc)
                                          ? (decimal)tc
                                          : 0.0m);

                sumDictionary["lgps"] = (decimal)sumDictionary["lgps"] +
                                        (diagnostic.TryGetValue("Lost GPS distance (estimated)", out var lgps)
                                            ? (decimal)lgps
                                            : 0.0m);

                sumDictionary["rgps"] = (decimal)sumDictionary["rgps"] +
                                        (diagnostic.TryGetValue("Rejected lost GPS dist (overspeed)", out var rgps)
                                            ? (decimal)rgps
                                            : 0.0m);
            }

            // Rounding happens once after summing, so per-entry rounding error does not build up.
            // Math.Round uses banker's rounding, so totals of 1.234 and 2.001 give 3.235, which
            // rounds to 3.24.
            foreach (var key in new[] {"bd", "bt", "dc", "tc", "lgps", "rgps"})
            {
                sumDictionary[key] = Math.Round((decimal)sumDictionary[key], 2);
            }

            return sumDictionary;
        }
        catch (Exception e)
        {
            return GetException(e);
        }
    }

    /// <summary>
    /// caller is filled with the calling member's name. Because the builders are overloads, many
    /// entries simply read "ToDictionary", "GetDevices" and so on, and "m" carries only the
    /// exception message.
    /// </summary>
    public static Dictionary<string, object> GetException(this Exception e, [System.Runtime.CompilerServices.CallerMemberName] string caller = null)
    {
        return new Dictionary<string, object>
        {
            { "o", caller ?? string.Empty },
            { "m", e.Message }
        };
    }
}
