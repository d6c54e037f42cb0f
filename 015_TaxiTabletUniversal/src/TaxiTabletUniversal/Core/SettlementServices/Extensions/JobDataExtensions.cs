/*
 * Turns a finished job, or a shift's data, into a TripItem that carries itemised fare amounts, GPS
 * points, meter diagnostics and payment records. ToTrip(JobData) fills the trip header from the
 * job and from AppState.Vehicle, adds GPS and meter data, then handles each finalized payment. For
 * each payment it first tries to restore a typed terminal response, then passes it to a builder
 * chosen by its concrete type. Each builder starts from ToPaymentItem and then overlays acquirer
 * fields, taken from a terminal PaymentResponse or from an AuthorizationResult. The
 * ShiftDataExtended overload builds an end-of-shift record that lists trip ids. Both overloads log
 * any exception and return null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DataMeshGroup.Fusion.Model;
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
using MvvmCross;
using Newtonsoft.Json;
using TaxiTabletUniversal.Core.Analytics.Enums;
using TaxiTabletUniversal.Core.Analytics.Extensions;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Extensions;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Services;
using TaxiTabletUniversal.Core.Payment;
using TaxiTabletUniversal.Core.SettlementServices.Models;
using PaymentItem = TaxiTabletUniversal.Core.SettlementServices.Models.PaymentItem;
using ShiftItem = TaxiTabletUniversal.Core.SettlementServices.Models.ShiftItem;

namespace TaxiTabletUniversal.Core.SettlementServices.Extensions
{
    public static class JobDataExtensions
    {
        /// <summary>
        /// Used as the log category for every Logger call in this class, so all messages logged
        /// here are grouped under the class name.
        /// </summary>
        private const string EventName = nameof(JobDataExtensions);
        /// <summary>
        /// Besides being written into AcquirerId, these two values select the branch taken in both
        /// AuthorizationResult mappers. Any other string passed there leaves the target untouched.
        /// </summary>
        private const string CnpAcquirerId = "CNP";
        private const string DataMeshAcquirerId = "DATAMESH";

        // Authorized Keys
        private const string AuthorizedDiscountKey = "AuthorizedDiscount";
        /// <summary>
        /// These strings become the Code of ItemisedPaymentAmounts entries. AuthorizedPaymentKey
        /// appears only for credit card and subsidy payments, and
        /// AuthorizedPaymentExTipExCardFeeKey only for credit cards.
        /// </summary>
        private const string AuthorizedPaymentKey = "AuthorizedPayment";
        private const string AuthorizedPaymentExTipKey = "AuthorizedPaymentExTip";
        private const string AuthorizedPaymentExTipExCardFeeKey = "AuthorizedPaymentExTipExCardFee";
        private const string AuthorizedTipKey = "AuthorizedTip";

        // Cmd processor itemized keys
        private const string CashReceivedKey = "CashReceived";
        /// <summary>
        /// Written only by ToCashPayment, whether or not a terminal was used for the cash payment.
        /// </summary>
        private const string ChangeGivenKey = "ChangeGiven";

        // CNP/ISSUER itemized keys
        private const string FareKey = "Fare";
        /// <summary>
        /// Despite the grouping label, both keys are used only by ToAccountPayment.
        /// </summary>
        private const string FixedFeeKey = "FixedFee";

        // Pax itemized keys
        private const string LiftFeeKey = "LiftFee";
        /// <summary>
        /// PercentFeeKey is used only by ToAccountPayment. LiftFeeKey is added by the
        /// PaymentDetails lift-fee mapper, and only when a positive lift fee was applied.
        /// </summary>
        private const string PercentFeeKey = "PercentFee";
        /// <summary>
        /// Used for trip-level amounts: each toll becomes its own entry with this code, and the
        /// toll's name goes in Subcode.
        /// </summary>
        private const string TollKey = "Toll";

        /// <summary>
        /// Builds the end-of-shift record, with Action fixed to "eos". Car, driver, system and app
        /// version come from AppState.Vehicle and AppState.NativeSystem, not from shiftData. A null
        /// shiftData therefore still produces a record, with null shift id, shift numbers,
        /// timestamps and trip list.
        /// </summary>
        public static TripItem ToTrip(this ShiftDataExtended shiftData)
        {
            try
            {
                return new TripItem
                {
                    Action = "eos",
                    ShiftId = shiftData?.Id,
                    LorririaSystemId = AppState.Vehicle.SystemId,
                    CarNumber = AppState.Vehicle.CarNumber,
                    DriverNumber = AppState.Vehicle.DriverNumber.ToString(CultureInfo.InvariantCulture),
                    DriverAppVersion = AppState.NativeSystem.AppVersion,
                    PaymentTerminal = AppState.Storage.RetrievePaxPaymentTerminalInfo(),
                    ShiftStart = new ShiftItem
                    {
                        ShiftNumber = shiftData?.ShiftStartNumber,
                        TimestampIso = shiftData?.ShiftStart_local,
                    },
                    ShiftEnd = new ShiftItem
                    {
                        ShiftNumber = shiftData?.ShiftEndNumber,
                        TimestampIso = shiftData?.ShiftEnd_local,
                    },
                    Trips = shiftData?.ToTrips(),
                };
            }
            catch (Exception ex)
            {
                // Any failure, including AppState members being unset or a storage lookup inside
                // ToTrips throwing, is logged here and the method returns null. Callers must
                // handle a null record.
                Logger.LogException(EventName, "Exception on create EOS TripItem", ex);
            }

            return null;
        }

        /// <summary>
        /// Builds a "create" record for a job, or an "update" record when a replacement payment is
        /// supplied. The optional arguments only matter together: both a non-empty id and details
        /// are needed for the update path.
        /// </summary>
        public static TripItem ToTrip(
            this JobData job,
            Guid? updatePaymentId = null,
            PaymentDetails? updatePaymentDetails = null)
        {
            try
            {
                // Example: updatePaymentId = Guid.Empty with non-null details still counts as
                // "create", so UpdatePayments stays unset and the details are ignored.
                var isUpdateTrip = updatePaymentId != null && updatePaymentId != Guid.Empty && updatePaymentDetails != null;
                // The nine itemised entries are always emitted, even when their amounts are zero,
                // so every trip carries the same base codes. PriceGuaranteeFee is hard-coded to 0.
                // ShiftId comes from the current vehicle state, not from the job.
                var tripItem = new TripItem
                {
                    Action = isUpdateTrip ? "update" : "create",
                    ShiftId = AppState.Vehicle.DriverShiftId,
                    LorririaSystemId = AppState.Vehicle.SystemId,
                    BookingId = job.TryGetBookingId(),
                    TripId = job.TripId,
                    TripNumber = job.TryGetTripNumber(),
                    CarNumber = AppState.Vehicle.CarNumber,
                    DriverNumber = AppState.Vehicle.DriverNumber.ToString(CultureInfo.InvariantCulture),
                    DriverAppVersion = AppState.NativeSystem.AppVersion,
                    TripType = job.IsStreetHail ? "hailed" : "booking",
                    TotalTripFareCents = job.TotalCents,
                    TotalTripDistanceMeters = (decimal)job.JobDistanceMeters,
                    ItemisedTripAmounts =
                    [
                        new ItemisedItem { Code = "MeteredFare", AmountCents = job.FareCents },
                        new ItemisedItem { Code = "FlagFall", AmountCents = job.FlagFallCents },
                        new ItemisedItem { Code = "Levy", AmountCents = job.LeviesCents },
                        new ItemisedItem { Code = "FixedFare", AmountCents = job.FixedPriceCents },
                        new ItemisedItem { Code = "PriceGuaranteeFee", AmountCents = 0 },
                        new ItemisedItem { Code = "Tax", AmountCents = job.TaxCents },
                        new ItemisedItem { Code = "Tip", AmountCents = job.TipTotalCents },
                        new ItemisedItem { Code = "Discount", AmountCents = job.DiscountCents },
                        new ItemisedItem { Code = "Promotion", Subcode = job.PromotionCode, AmountCents = job.PromotionCents },
                    ],
                    Payments = new List<PaymentItem> { },
                };

                // DriverSetFare
                if (job.IsDriverSetFare)
                {
                    // The subcode joins the description and tariff. For example, description
                    // "Airport" and tariff 3 give "Airport (3)".
                    tripItem.ItemisedTripAmounts.Add(new ItemisedItem
                    {
                        Code = "SetFare",
                        Subcode = $"{job.DriverSetFareDescription} ({job.TariffNumber})",
                        AmountCents = job.DriverSetFareCents
                    });
                }
                else
                {
                    // A zero SetFare entry is still added, so the SetFare code is present on every
                    // trip whether or not the driver set the fare.
                    tripItem.ItemisedTripAmounts.Add(new ItemisedItem { Code = "SetFare", AmountCents = 0 });
                }

                // populate GPS data
                tripItem.PopulateTripGpsData(job);

                // Itemised Extra
                if (job.ItemisedExtras is { Count: > 0 })
                {
                    // Each extra becomes an entry whose Code is the extra's own name. PriceCents
                    // is narrowed to int by an explicit cast.
                    tripItem.ItemisedTripAmounts.AddRange(job.ItemisedExtras.Select(e => new ItemisedItem
                    {
                        Code = e.Name,
                        AmountCents = (int)e.PriceCents,
                    }).ToList());
                }

                // Itemised Toll
                if (job.ItemisedTolls is { Count: > 0 })
                {
                    // Tolls share the single TollKey code and are told apart only by Subcode. Two
                    // tolls with the same name produce two separate entries rather than one merged
                    // entry.
                    tripItem.ItemisedTripAmounts.AddRange(job.ItemisedTolls.Select(t => new ItemisedItem
                    {
                        Code = TollKey,
                        Subcode = t.Name,
                        AmountCents = (int)t.PriceCents,
                    }).ToList());
                }

                // MeterDiagnostic
                tripItem.MeterComponents = AppState.Storage.RetrieveMeterDiagnostic(job.TripId)?.ToMeterComponents();

                // multi-hire total
                var multiHireTotalCents = 0;

                // Finalized payments
                if (job.FinalizedPayments != null && job.FinalizedPayments.Count > 0)
                {
                    // For each payment the order is: restore the terminal response, default the
                    // terminal info, add to the running total, then convert. Conversion reads
                    // PaymentTerminalResponse, so the restore step must come first.
                    foreach (var finalizedPayment in job.FinalizedPayments)
                    {
                        // try-resolve payment response
                        TryResolvePaxPaymentResponse(finalizedPayment);

                        // This assignment mutates the job's own payment object, so the default
                        // terminal info stays on the payment after this call returns.
                        finalizedPayment.PaymentTerminal ??= AppState.Storage.RetrievePaxPaymentTerminalInfo();
                        // The amount is added before the type switch, so payments of an unknown
                        // type still count toward the multi-hire total even though no PaymentItem
                        // is produced for them.
                        multiHireTotalCents += finalizedPayment.AuthorizedPaymentCents;

                        // Each concrete payment type has its own builder. All four receive the
                        // trip's ShiftId and TripId, so every payment row points back to this
                        // trip.
                        switch (finalizedPayment)
                        {
                            case AccountPaymentDetails accountPayment:
                                tripItem.Payments.Add(accountPayment.ToAccountPayment(tripItem.ShiftId, tripItem.TripId));
                                break;
                            case CashPaymentDetails cashPayment:
                                tripItem.Payments.Add(cashPayment.ToCashPayment(tripItem.ShiftId, tripItem.TripId));
                                break;
                            case CreditCardPaymentDetails creditCardPayment:
                                // IsIvtCnp is passed only to the card builder. When no terminal
                                // response is present, it chooses the CNP mapping of the
                                // AuthorizationResult over the DataMesh one.
                                tripItem.Payments.Add(creditCardPayment.ToCreditCardPayment(tripItem.ShiftId, tripItem.TripId, job.IsIvtCnp));
                                break;
                            case SubsidyPaymentDetails subsidyPayment:
                                tripItem.Payments.Add(subsidyPayment.ToSubsidyPayment(tripItem.ShiftId, tripItem.TripId));
                                break;
                            default:
                                // Unknown types are only logged. The trip is still built, just
                                // without a payment row for that payment.
                                Logger.LogWarning(
                                    EventName,
                                    $"ToTrip, found unknown payment type: {finalizedPayment.PaymentType} with id: {finalizedPayment.Id}");
                                break;
                        }
                    }
                }

                // Example: two finalized payments of 1500 and 2500 cents give 4000 on a multi-hire
                // job, and 0 otherwise.
                tripItem.TotalMultiHireAmountCents = job.IsMultiHire ? multiHireTotalCents : 0;
                // Only prepaid fixed-price jobs report a prepaid amount. DriverFixedPrice is
                // converted to cents using the current culture.
                tripItem.PrepaidAmountCents = job.IsPrepaidDriverFixedPrice
                    ? job.DriverFixedPrice.DecimalToCents(AppState.CurrentCulture)
                    : 0;

                // Update payment
                if (isUpdateTrip && updatePaymentDetails != null)
                {
                    // UpdatePayments is created only on the update path. On a create it is left at
                    // whatever value TripItem holds by default.
                    tripItem.UpdatePayments = new List<PaymentItem>();

                    // try-resolve payment response
                    TryResolvePaxPaymentResponse(updatePaymentDetails);

                    // As with finalized payments, this mutates the caller's updatePaymentDetails
                    // object before conversion.
                    updatePaymentDetails.PaymentTerminal ??= AppState.Storage.RetrievePaxPaymentTerminalInfo();
                    // ToUpdatePayment returns null for an unknown payment type. In that case
                    // UpdatePayments stays an empty list rather than being left unset.
                    var updatePayment = updatePaymentDetails.ToUpdatePayment(tripItem.ShiftId, tripItem.TripId, job.IsIvtCnp);
                    if (updatePayment != null)
                    {
                        // Records which earlier payment this row replaces. The id is stamped on
                        // the returned item after conversion, because the builders do not know
                        // about it.
                        updatePayment.originalPaymentId = updatePaymentId;
                        tripItem.UpdatePayments.Add(updatePayment);
                    }
                }

                return tripItem;
            }
            catch (Exception ex)
            {
                // The payment objects may already have been mutated by this point (restored
                // response, default terminal) even though the caller gets null.
                Logger.LogException(EventName, "Exception on converting JobData to TripItem", ex);
            }

            return null;
        }

        /// <summary>
        /// Collects trip ids from two sources. Meter trips that already carry a TripId are used
        /// directly. Trips without one are matched by trip number against stored completed and
        /// queued jobs. Returns null when the shift has no meter trips.
        /// </summary>
        private static IList<TripListItem> ToTrips(this ShiftDataExtended shiftData)
        {
            // Trips from queued/completed
            var trips = shiftData.MeterTrips?.Select(item => item.Value)?.ToList()?.Where(t => t != null && t.TripId != null && t.TripId != Guid.Empty)
                ?.Select(t => new TripListItem { TripId = t.TripId }).ToList();

            // Find TripId from JobNumber
            var meterTripNumbers = shiftData.MeterTrips?.Select(item => item.Value)?.ToList()?.Where(t => t != null && (t.TripId == null || t.TripId == Guid.Empty))?.Select(t => t.TripNumber);
            // This second pass runs only for meter trips whose TripId is null or Guid.Empty.
            if (meterTripNumbers != null && meterTripNumbers.Any())
            {
                // check with already added
                trips ??= [];

                // find completed
                var completedJobs = AppState.Storage.TryGetCompletedJobs(shiftData.DriverNumber);
                // Completed jobs are looked up through a dictionary's Values and queued jobs as a
                // sequence. Both are keyed by the shift's driver number, not by the current
                // vehicle's driver.
                var queuedJobs = AppState.Storage.TryGetOfflineJobs(shiftData.DriverNumber);
                // Example: meter trip number 1001 with no TripId takes the TripId of a completed
                // job with JobNumber 1001. Failing that it takes one from a queued job with that
                // number. Otherwise it is dropped.
                foreach (var jobNumber in meterTripNumbers)
                {
                    // match job number with completed
                    var completedJob = completedJobs.Values.FirstOrDefault(job => job.JobNumber == jobNumber);
                    if (completedJob != null)
                    {
                        // The continue gives completed jobs priority, so a job number found in
                        // both stores is added once, with the completed job's TripId.
                        trips.Add(new TripListItem { TripId = completedJob.TripId });
                        continue;
                    }

                    // match pending jobs
                    var pendingJob = queuedJobs.FirstOrDefault(job => job.JobNumber == jobNumber);
                    if (pendingJob != null)
                    {
                        trips.Add(new TripListItem { TripId = pendingJob.TripId });
                    }
                }
            }

            // The final filter drops entries whose matched job had no TripId. Entries with
            // Guid.Empty taken from stored jobs are not removed here.
            return trips?.Where(t => t != null && t.TripId != null).ToList();
        }

        /// <summary>
        /// Returns null for null input. Otherwise the output has one item per dictionary, in order,
        /// and a dictionary that fails to convert yields an empty item rather than being skipped.
        /// </summary>
        private static List<MeterDiagnosticItem> ToMeterComponents(this List<Dictionary<string, object>> diagnostics)
        {
            if (diagnostics == null)
            {
                return null;
            }

            var meterComponentItems = new List<MeterDiagnosticItem>();
            foreach (var diagnostic in diagnostics)
            {
                meterComponentItems.Add(ToMeterDiagnostic(diagnostic));
            }

            return meterComponentItems;
        }

        /// <summary>
        /// Reads values by their human-readable label keys. A missing key gives null for the start
        /// time and tariff fields, and decimal.Zero for the measured fields. Each measured value is
        /// rounded to two places, using .NET's default to-even midpoint rule: 12.345 becomes 12.34
        /// and 12.346 becomes 12.35.
        /// </summary>
        private static MeterDiagnosticItem ToMeterDiagnostic(this Dictionary<string, object> diagnostic)
        {
            try
            {
                // The start time must be boxed as a long for the unboxing cast to succeed. A value
                // boxed as another numeric type throws, which sends the whole item to the catch
                // below.
                return new MeterDiagnosticItem
                {
                    // FareStarted | Epoch
                    FareStarted = diagnostic.TryGetValue("Fare Started", out var fareStarted)
                        ? ((long)fareStarted).FromUnixEpochTime()
                        : null,

                    // TariffId
                    TariffId = diagnostic.TryGetValue("Tariff ID", out var tariffId) ? Convert.ToInt32(tariffId) : null,

                    // TariffNumber
                    TariffNumber = diagnostic.TryGetValue("Tariff Number", out var tariffNumber) ? Convert.ToByte(tariffNumber) : null,

                    // TotalDistance
                    TotalDistance = diagnostic.TryGetValue("Total Distance", out var totalDistance)
                        ? Math.Round(Convert.ToDecimal(totalDistance), 2)
                        : decimal.Zero,

                    // DistanceAbove
                    DistanceAbove = diagnostic.TryGetValue("Distance above", out var distanceAbove)
                        ? Math.Round(Convert.ToDecimal(distanceAbove), 2)
                        : decimal.Zero,

                    // FlagfallDistance
                    FlagfallDistance = diagnostic.TryGetValue("Flagfall distance", out var flagfallDistance)
                        ? Math.Round(Convert.ToDecimal(flagfallDistance), 2)
                        : decimal.Zero,

                    // BillableDistance
                    BillableDistance = diagnostic.TryGetValue("Billable distance", out var billableDistance)
                        ? Math.Round(Convert.ToDecimal(billableDistance), 2)
                        : decimal.Zero,

                    // FlagfallTime
                    FlagfallTime = diagnostic.TryGetValue("Flagfall time", out var flagfallTime)
                        ? Math.Round(Convert.ToDecimal(flagfallTime), 2)
                        : decimal.Zero,

                    // BillableTime
                    BillableTime = diagnostic.TryGetValue("Billable time", out var billableTime)
                        ? Math.Round(Convert.ToDecimal(billableTime), 2)
                        : decimal.Zero,

                    // WaitingTime
                    WaitingTime = diagnostic.TryGetValue("Waiting time", out var waitingTime)
                        ? Math.Round(Convert.ToDecimal(waitingTime), 2)
                        : decimal.Zero,

                    // JourneyTime
                    JourneyTime = diagnostic.TryGetValue("Journey time", out var journeyTime)
                        ? Math.Round(Convert.ToDecimal(journeyTime), 2)
                        : decimal.Zero,

                    // DistanceContribution
                    DistanceContribution = diagnostic.TryGetValue("Distance Contribution", out var distanceContribution)
                        ? Math.Round(Convert.ToDecimal(distanceContribution), 2)
                        : decimal.Zero,

                    // TimeContribution
                    TimeContribution = diagnostic.TryGetValue("Time Contribution", out var timeContribution)
                        ? Math.Round(Convert.ToDecimal(timeContribution), 2)
                        : decimal.Zero,

                    // WaitingTimeContribution
                    WaitingTimeContribution = diagnostic.TryGetValue("Waiting Time Contribution", out var waitingTimeContribution)
                        ? Math.Round(Convert.ToDecimal(waitingTimeContribution), 2)
                        : decimal.Zero,

                    // JourneyTimeContribution
                    JourneyTimeContribution = diagnostic.TryGetValue("Journey Time Contribution", out var journeyTimeContribution)
                        ? Math.Round(Convert.ToDecimal(journeyTimeContribution), 2)
                        : decimal.Zero,

                    // EstimatedLostGpsDistance
                    EstimatedLostGpsDistance = diagnostic.TryGetValue("Lost GPS distance (estimated)", out var estimatedLostGpsDistance)
                        ? Math.Round(Convert.ToDecimal(estimatedLostGpsDistance), 2)
                        : decimal.Zero,

                    // OverspeedRejectedLostGpsDistance
                    OverspeedRejectedLostGpsDistance = diagnostic.TryGetValue("Rejected lost GPS dist (overspeed)",
                        out var overspeedRejectedLostGpsDist)
                        ? Math.Round(Convert.ToDecimal(overspeedRejectedLostGpsDist), 2)
                        : decimal.Zero,
                };
            }
            catch (Exception ex)
            {
                // One failing field discards every field in this dictionary, because the object
                // initializer never completes.
                Logger.LogException(EventName, "Error on converting MeterDiagnosticItem", ex);
            }

            // An empty item is returned instead of null, so the list in ToMeterComponents never
            // contains nulls.
            return new MeterDiagnosticItem();
        }

        /// <summary>
        /// Coordinates and timestamps always come from the job's meter-on or meter-off data. The
        /// vehicle location report supplies only a fallback name, used when the suburb service is
        /// missing or finds no name.
        /// </summary>
        private static TripGpsItem ToTripGps(this JobData job, VehicleLocationItem location, SuburbNameService suburb, bool pickup)
        {
            if (pickup)
            {
                // Pickup uses the meter-on point and time. If MeterOnLocation is null this throws,
                // and the exception is caught by PopulateTripGpsData.
                var latitude = job.MeterOnLocation.Latitude;
                var longitude = job.MeterOnLocation.Longitude;
                return new TripGpsItem
                {
                    Latitude = latitude,
                    Longitude = longitude,
                    ShortDescription = suburb?.FindSuburbName(latitude, longitude) ?? location?.Name,
                    TimestampIso = job.MeterOnDateTime.ToLocalTime(),
                };
            }
            else
            {
                // Drop-off mirrors pickup, but uses the meter-off location and time.
                var latitude = job.MeterOffLocation.Latitude;
                var longitude = job.MeterOffLocation.Longitude;
                return new TripGpsItem
                {
                    Latitude = latitude,
                    Longitude = longitude,
                    ShortDescription = suburb?.FindSuburbName(latitude, longitude) ?? location?.Name,
                    TimestampIso = job.MeterOffDateTime.ToLocalTime(),
                };
            }
        }

        /// <summary>
        /// Each waypoint's Ticks is taken as DateTime ticks with an unspecified Kind. ToLocalTime
        /// treats that Kind as UTC, so the stored ticks are assumed to be UTC.
        /// </summary>
        private static List<TripGpsItem> ToTripRoute(this List<GpsItem> locations)
        {
            var result = new List<TripGpsItem> { };
            // Null or empty input yields an empty list. PopulateTripGpsData still sets TripRoute
            // to null when the report or its WayPoints is null, because the conditional access
            // skips this call.
            if (locations == null || locations.Count == 0)
            {
                return result;
            }

            locations.ForEach(l =>
            {
                result.Add(new TripGpsItem
                {
                    Latitude = l.Latitude,
                    Longitude = l.Longitude,
                    TimestampIso = new DateTime(l.Ticks).ToLocalTime(),
                });
            });

            return result;
        }

        /// <summary>
        /// Returns the stored suburb when it has visible text. A suburb that is whitespace only
        /// falls through to a coordinate lookup, which yields null when no suburb service is
        /// supplied.
        /// </summary>
        private static string ToLocationAddress(this JobLocation location, SuburbNameService suburb)
        {
            if (!string.IsNullOrEmpty(location.Suburb) && !string.IsNullOrWhiteSpace(location.Suburb))
            {
                return location.Suburb;
            }

            var latLon = location.GetLatLon();
            return suburb?.FindSuburbName(latLon.Lat, latLon.Lon);
        }

        /// <summary>
        /// Uses the same per-type dispatch as the finalized-payment loop in ToTrip. Here, though,
        /// an unknown type returns null so the caller can skip it.
        /// </summary>
        private static PaymentItem ToUpdatePayment(this PaymentDetails updatePaymentDetails, Guid? shiftId, Guid? tripId, bool isIvtCnp)
        {
            switch (updatePaymentDetails)
            {
                case AccountPaymentDetails accountPayment:
                    return accountPayment.ToAccountPayment(shiftId, tripId);
                case CashPaymentDetails cashPayment:
                    return cashPayment.ToCashPayment(shiftId, tripId);
                case CreditCardPaymentDetails creditCardPayment:
                    return creditCardPayment.ToCreditCardPayment(shiftId, tripId, isIvtCnp);
                case SubsidyPaymentDetails subsidyPayment:
                    return subsidyPayment.ToSubsidyPayment(shiftId, tripId);
                default:
                    Logger.LogWarning(
                        EventName,
                        $"ToUpdatePayment, found unknown payment type: {updatePaymentDetails.PaymentType} with id: {updatePaymentDetails.Id}");
                    break;
            }

            return null;
        }

        /// <summary>
        /// Builds the base item, then appends six account-specific amounts converted with the
        /// current culture. A terminal response, if present, overlays acquirer data.
        /// </summary>
        private static PaymentItem ToAccountPayment(this AccountPaymentDetails payment, Guid? shiftId, Guid? tripId)
        {
            var paymentItem = payment.ToPaymentItem(shiftId, tripId);
            // The list is created here only if ToPaymentItem's lift-fee step has not already
            // created it. A lift fee entry, when present, therefore comes before these six
            // entries.
            paymentItem.ItemisedPaymentAmounts ??= [];
            paymentItem.ItemisedPaymentAmounts.AddRange([
                new ItemisedItem
                {
                    Code = AuthorizedDiscountKey,
                    AmountCents = payment.AuthorizedDiscount.DecimalToCents(AppState.CurrentCulture),
                },
                new ItemisedItem
                {
                    Code = AuthorizedPaymentExTipKey,
                    AmountCents = payment.AuthorizedPaymentExTip.DecimalToCents(AppState.CurrentCulture),
                },
                new ItemisedItem
                {
                    Code = AuthorizedTipKey,
                    AmountCents = payment.AuthorizedTip.DecimalToCents(AppState.CurrentCulture),
                },
                new ItemisedItem
                {
                    Code = FareKey,
                    AmountCents = payment.Fare.DecimalToCents(AppState.CurrentCulture),
                },
                new ItemisedItem
                {
                    Code = FixedFeeKey,
                    AmountCents = payment.FixedFee.DecimalToCents(AppState.CurrentCulture),
                },
                new ItemisedItem
                {
                    Code = PercentFeeKey,
                    AmountCents = payment.PercentFee.DecimalToCents(AppState.CurrentCulture),
                },
            ]);

            // Pax result
            paymentItem.PaymentTerminal = payment.PaymentTerminal ?? AppState.Storage.RetrievePaxPaymentTerminalInfo();
            // TryResolvePaxPaymentResponse skips account payments. This branch runs only if a
            // typed PaymentResponse was already stored on the payment.
            if (payment.PaymentTerminalResponse is PaymentResponse response)
            {
                response.MapPaymentTo(paymentItem);
                response.MapPaymentItemisedTo(paymentItem);

                // MapPaymentTo has just overwritten PaymentType with the card brand. Resetting it
                // here keeps the row labelled as an account payment.
                paymentItem.PaymentType = "account job";
                paymentItem.SaleToPOIResponse = payment.ToDataMeshTerminalResponse();
            }

            return paymentItem;
        }

        private static PaymentItem ToCashPayment(this CashPaymentDetails payment, Guid? shiftId, Guid? tripId)
        {
            var paymentItem = payment.ToPaymentItem(shiftId, tripId);
            paymentItem.ItemisedPaymentAmounts ??= [];
            paymentItem.ItemisedPaymentAmounts.AddRange([
                new ItemisedItem
                {
                    Code = AuthorizedDiscountKey,
                    AmountCents = payment.AuthorizedDiscount.DecimalToCents(AppState.CurrentCulture),
                },
                new ItemisedItem
                {
                    Code = AuthorizedPaymentExTipKey,
                    AmountCents = payment.AuthorizedPaymentExTip.DecimalToCents(AppState.CurrentCulture),
                },
                new ItemisedItem
                {
                    Code = CashReceivedKey,
                    AmountCents = payment.CashReceived.DecimalToCents(AppState.CurrentCulture),
                },
                new ItemisedItem
                {
                    Code = ChangeGivenKey,
                    AmountCents = payment.ChangeGiven.DecimalToCents(AppState.CurrentCulture),
                },
            ]);

            // The ToTrip loop has usually already filled PaymentTerminal. This fallback covers the
            // path through ToUpdatePayment in the same way.
            paymentItem.PaymentTerminal = payment.PaymentTerminal ?? AppState.Storage.RetrievePaxPaymentTerminalInfo();
            // Only cash payments made through a terminal get their response restored, so this
            // branch normally applies to those.
            if (payment.PaymentTerminalResponse is PaymentResponse response)
            {
                response.MapPaymentTo(paymentItem);
                response.MapPaymentItemisedTo(paymentItem);

                // As for account payments, the brand written by MapPaymentTo is replaced with a
                // fixed "cash" label.
                paymentItem.PaymentType = "cash";
                paymentItem.SaleToPOIResponse = payment.ToDataMeshTerminalResponse();
            }

            return paymentItem;
        }

        /// <summary>
        /// Acquirer data comes from exactly one source, in priority order: a typed terminal
        /// response, then a CNP authorization when isIvtCnp is set, then a DataMesh authorization.
        /// With none of these the item keeps only the base fields and the five authorized amounts.
        /// </summary>
        private static PaymentItem ToCreditCardPayment(this CreditCardPaymentDetails payment, Guid? shiftId, Guid? tripId, bool isIvtCnp)
        {
            var paymentItem = payment.ToPaymentItem(shiftId, tripId);
            paymentItem.ItemisedPaymentAmounts ??= [];
            paymentItem.ItemisedPaymentAmounts.AddRange([
                new ItemisedItem
                {
                    Code = AuthorizedDiscountKey,
                    AmountCents = payment.AuthorizedDiscount.DecimalToCents(AppState.CurrentCulture),
                },
                new ItemisedItem
                {
                    Code = AuthorizedPaymentKey,
                    AmountCents = payment.AuthorizedPayment.DecimalToCents(AppState.CurrentCulture),
                },
                new ItemisedItem
                {
                    Code = AuthorizedPaymentExTipKey,
                    AmountCents = payment.AuthorizedPaymentExTip.DecimalToCents(AppState.CurrentCulture),
                },
                new ItemisedItem
                {
                    Code = AuthorizedPaymentExTipExCardFeeKey,
                    AmountCents = payment.AuthorizedPaymentExTipExCardFee.DecimalToCents(AppState.CurrentCulture),
                },
                new ItemisedItem
                {
                    Code = AuthorizedTipKey,
                    AmountCents = payment.AuthorizedTip.DecimalToCents(AppState.CurrentCulture),
                },
            ]);

            // Card resp
            paymentItem.PaymentTerminal = payment.PaymentTerminal ?? AppState.Storage.RetrievePaxPaymentTerminalInfo();
            // Unlike account and cash payments, PaymentType is left as the card brand from
            // MapPaymentTo, which may be null.
            if (payment.PaymentTerminalResponse is PaymentResponse response)
            {
                response.MapPaymentTo(paymentItem);
                response.MapPaymentItemisedTo(paymentItem);
                paymentItem.SaleToPOIResponse = payment.ToDataMeshTerminalResponse();
            }
            else if (isIvtCnp && payment.AuthorizationResult != null)
            {
                // Marks the acquirer as CNP and appends the gateway fee entry, with a zero tax
                // entry beside it.
                payment.AuthorizationResult.MapPaymentTo(paymentItem, CnpAcquirerId);
                payment.AuthorizationResult.MapPaymentItemisedTo(paymentItem, CnpAcquirerId);

                // The total includes the gateway fee. For example, AuthorizedPayment 25.00 plus a
                // fee of 0.50 passes 25.50 to DecimalToCents, replacing the base
                // AuthorizedPaymentCents.
                paymentItem.TotalPaymentAmountCents = (payment.AuthorizedPayment +
                                                       payment.AuthorizationResult.PaymentGatewayProcessingFee)
                    .DecimalToCents(AppState.CurrentCulture);
            }
            else if (payment.AuthorizationResult != null)
            {
                // Uses the payment's own terminal transaction id as AcquirerPaymentId. The
                // reported tip and card fee supply the itemised tip and service fee.
                payment.AuthorizationResult.MapPaymentTo(paymentItem, DataMeshAcquirerId,
                    payment.PaymentTerminalTransactionId);
                payment.AuthorizationResult.MapPaymentItemisedTo(paymentItem, DataMeshAcquirerId,
                    payment.ReportedTip, payment.CardFee);
            }

            return paymentItem;
        }

        /// <summary>
        /// Adds only the discount and authorized amounts. With a terminal response, PaymentType
        /// ends up as the card brand, since no fixed label is restored here.
        /// </summary>
        private static PaymentItem ToSubsidyPayment(this SubsidyPaymentDetails payment, Guid? shiftId, Guid? tripId)
        {
            var paymentItem = payment.ToPaymentItem(shiftId, tripId);
            paymentItem.ItemisedPaymentAmounts ??= [];
            paymentItem.ItemisedPaymentAmounts.AddRange([
                new ItemisedItem
                {
                    Code = AuthorizedDiscountKey,
                    AmountCents = payment.AuthorizedDiscount.DecimalToCents(AppState.CurrentCulture),
                },
                new ItemisedItem
                {
                    Code = AuthorizedPaymentKey,
                    AmountCents = payment.AuthorizedPayment.DecimalToCents(AppState.CurrentCulture),
                },
            ]);

            paymentItem.PaymentTerminal = payment.PaymentTerminal ?? AppState.Storage.RetrievePaxPaymentTerminalInfo();
            // Subsidy payments are skipped by TryResolvePaxPaymentResponse, so this applies only
            // when a typed response was already stored.
            if (payment.PaymentTerminalResponse is PaymentResponse response)
            {
                response.MapPaymentTo(paymentItem);
                response.MapPaymentItemisedTo(paymentItem);
                paymentItem.SaleToPOIResponse = payment.ToDataMeshTerminalResponse();
            }

            return paymentItem;
        }

        /// <summary>
        /// Shared base for every builder. PaymentType is lower-cased with the current culture, and
        /// the time falls back to the current local time when the terminal time is missing.
        /// IsOfflinePayment, IsStandalonePayment and TransactionType are fixed values.
        /// </summary>
        private static PaymentItem ToPaymentItem(this PaymentDetails payment, Guid? shiftId, Guid? tripId)
        {
            var paymentItem = new PaymentItem
            {
                ShiftId = shiftId,
                TripId = tripId,
                PaymentId = payment.Id,
                PaymentType = payment.PaymentType.ToLower(),
                CurrencyCodeISO = payment.ISOCurrencySymbol,
                TransactionTimeLocalISO =
                    payment.PaymentTerminalTransactionTime?.ToLocalTime() ?? DateTime.Now.ToLocalTime(),
                TotalPaymentAmountCents = payment.AuthorizedPaymentCents,
                IsOfflinePayment = false,
                IsStandalonePayment = true,
                IsLiftFeeApplied = (payment.PaymentTerminalLiftFeeResponse as LiftFeeItem)?.IsLiftFeeApplied ??
                                 false,
                TransactionType = "advice",
                TransactionNumber = payment.PaymentTransactionNumber,
            };

            // IsLiftFeeApplied above is true only when the stored lift-fee object is actually a
            // LiftFeeItem. The amount entry added by this call accepts any object whose JSON shape
            // matches, so the flag and the entry can disagree for other shapes.
            MapPaymentItemisedTo(payment, paymentItem);
            return paymentItem;
        }

        /// <summary>
        /// Packs the header and response under lowerCamel keys. Either value is null when it is not
        /// the expected typed object.
        /// </summary>
        private static Dictionary<string, object> ToDataMeshTerminalResponse(this PaymentDetails payment)
        {
            // Payment header
            var messageHeader = payment?.PaymentTerminalMessageHeader as MessageHeader;

            // Payment response
            var paymentResponse = payment?.PaymentTerminalResponse as PaymentResponse;

            return new Dictionary<string, object>
            {
                { "messageHeader", messageHeader },
                { "paymentResponse", paymentResponse }
            };
        }

        /// <summary>
        /// Serializes the stored lift-fee object to JSON and reads it back as a LiftFeeItem. This
        /// accepts any object with matching property names, such as a dictionary. The amount string
        /// is parsed with the current culture: "3.50" adds a LiftFee entry, while "0" or text that
        /// fails to parse adds nothing.
        /// </summary>
        private static void MapPaymentItemisedTo(this PaymentDetails payment, PaymentItem target)
        {
            if (payment.PaymentTerminalLiftFeeResponse != null)
            {
                var liftFeeDynamicResp = JsonConvert.DeserializeAnonymousType(
                    JsonConvert.SerializeObject(payment.PaymentTerminalLiftFeeResponse), new LiftFeeItem());
                if (liftFeeDynamicResp is { IsLiftFeeApplied: true } &&
                    liftFeeDynamicResp.LiftFeeAmount is { } liftFeeAmountString &&
                    decimal.TryParse(liftFeeAmountString, out var liftFeeAmount) &&
                    liftFeeAmount > decimal.Zero)
                {
                    target.ItemisedPaymentAmounts ??= [];
                    target.ItemisedPaymentAmounts.Add(new ItemisedItem
                    {
                        Code = LiftFeeKey,
                        AmountCents = liftFeeAmount.DecimalToCents(AppState.CurrentCulture),
                    });
                }
            }
        }

        /// <summary>
        /// Overwrites fields that ToPaymentItem set earlier, including PaymentType and
        /// CurrencyCodeISO, even with null when the response lacks that data. AcquirerId is always
        /// DataMeshAcquirerId on this path.
        /// </summary>
        private static void MapPaymentTo(this PaymentResponse response, PaymentItem target)
        {
            if (target == null)
            {
                return;
            }

            // acquirerId
            target.AcquirerId = DataMeshAcquirerId;
            
            // acquirerPaymentId
            target.AcquirerPaymentId = response.POIData?.POITransactionID?.TransactionID?.Trim();

            // acquirerAuthCode
            target.AcquirerAuthCode = response.PaymentResult?.PaymentAcquirerData?.ResponseCode;

            // acquirerApprovalCode
            target.AcquirerApprovalCode = response.PaymentResult?.PaymentAcquirerData?.ApprovalCode;

            // acquirerRrn
            target.AcquirerRrn = response.PaymentResult?.PaymentAcquirerData?.RRN;

            // acquirerTransactionId
            target.AcquirerTransactionId = response.PaymentResult?.PaymentAcquirerData?.AcquirerTransactionID?.TransactionID?.Trim();

            // acquirerPaymentStatus
            target.AcquirerPaymentStatus = response.Response?.Result.ToString()?.ToLower(); // Success|Failure|Partial

            // productId
            target.ProductId = response.PaymentResult?.PaymentInstrumentData?.CardData?.MaskedPAN;

            // paymentType
            target.PaymentType = response.PaymentResult?.PaymentInstrumentData?.CardData?.PaymentBrand;

            // paymentTypeId
            target.PaymentTypeId = response.PaymentResult?.PaymentInstrumentData?.CardData?.PaymentBrandId;

            // paymentTypeLabel
            target.PaymentTypeLabel = response.PaymentResult?.PaymentInstrumentData?.CardData?.PaymentBrandLabel;

            // cardExpiry
            target.CardExpiry = response.PaymentResult?.PaymentInstrumentData?.CardData?.Expiry;

            // currencyCodeISO
            target.CurrencyCodeISO = response.PaymentResult?.AmountsResp?.Currency?.ToString();
        }

        /// <summary>
        /// Appends four entries after whatever the builder already added. Missing amounts become 0
        /// cents, so all four codes are present whenever a terminal response exists.
        /// </summary>
        private static void MapPaymentItemisedTo(this PaymentResponse response, PaymentItem target)
        {
            if (target == null)
            {
                return;
            }

            // itemised payment amount
            target.ItemisedPaymentAmounts ??= [];
            target.ItemisedPaymentAmounts.AddRange([
                new ItemisedItem
                {
                    Code = "BasePosAmount",
                    AmountCents = (response.PaymentResult?.AmountsResp?.AuthorizedAmount ?? 0)
                        .DecimalToCents(AppState.CurrentCulture),
                },
                new ItemisedItem
                {
                    Code = "Tip",
                    AmountCents = (response.PaymentResult?.AmountsResp?.TipAmount ?? 0)
                        .DecimalToCents(AppState.CurrentCulture),
                },
                new ItemisedItem
                {
                    Code = "DalvarixServiceFee",
                    AmountCents = (response.PaymentResult?.AmountsResp?.SurchargeAmount ?? 0)
                        .DecimalToCents(AppState.CurrentCulture),
                },
                new ItemisedItem
                {
                    Code = "DalvarixServiceFeeGST",
                    AmountCents = TryGetSurchargeTax(response.PaymentResult?.AmountsResp),
                }
            ]);
        }

        /// <summary>
        /// Maps an AuthorizationResult for the given acquirer. CNP reports only "success" or
        /// "unknown" as the status and leaves approval code, RRN and currency unset. Any acquirerId
        /// other than the two constants changes nothing.
        /// </summary>
        private static void MapPaymentTo(
            this AuthorizationResult authorizationResult,
            PaymentItem target,
            string acquirerId,
            string transactionId = null)
        {
            if (target == null)
            {
                return;
            }

            switch (acquirerId)
            {
                case CnpAcquirerId:
                    target.AcquirerId = acquirerId;
                    target.AcquirerPaymentId = authorizationResult.TransactionId;
                    target.AcquirerAuthCode = authorizationResult.AuthorisationCode;
                    target.AcquirerPaymentStatus = authorizationResult.IsAuthorized ? "success" : "unknown";
                    target.ProductId = authorizationResult.TruncatedPAN;
                    target.PaymentType = authorizationResult.CardType;
                    target.CardExpiry = authorizationResult.ExpiryDate;
                    break;
                case DataMeshAcquirerId:
                    target.AcquirerId = acquirerId;
                    target.AcquirerPaymentId = transactionId;
                    target.AcquirerAuthCode = authorizationResult.TerminalPaymentResponseCode;
                    target.AcquirerApprovalCode = authorizationResult.AuthorisationCode;
                    target.AcquirerRrn = authorizationResult.TerminalPaymentRrn;
                    target.AcquirerTransactionId = authorizationResult.AcquirerTransactionId;
                    target.AcquirerPaymentStatus = authorizationResult.TerminalPaymentStatus;
                    target.ProductId = authorizationResult.TruncatedPAN;
                    target.PaymentType = authorizationResult.CardType;
                    target.PaymentTypeId = authorizationResult.TerminalPaymentBrandId;
                    target.PaymentTypeLabel = authorizationResult.TerminalPaymentBrandLabel;
                    target.CardExpiry = authorizationResult.ExpiryDate;
                    target.CurrencyCodeISO = authorizationResult.TerminalPaymentCurrencyCode;
                    break;
            }
        }

        /// <summary>
        /// CNP adds the gateway fee. DataMesh takes tip and surcharge from the caller's arguments,
        /// and null arguments become 0 through GetValueOrDefault. Both branches set the service-fee
        /// tax to 0.
        /// </summary>
        private static void MapPaymentItemisedTo(
            this AuthorizationResult authorizationResult,
            PaymentItem target,
            string acquirerId,
            decimal? tipAmount = null,
            decimal? surchargeAmount = null)
        {
            if (target == null)
            {
                return;
            }

            switch (acquirerId)
            {
                case CnpAcquirerId:
                    target.ItemisedPaymentAmounts ??= [];
                    target.ItemisedPaymentAmounts.AddRange([
                        new ItemisedItem
                        {
                            Code = "DalvarixServiceFee",
                            AmountCents = authorizationResult.PaymentGatewayProcessingFee.DecimalToCents(AppState.CurrentCulture),
                        },
                        new ItemisedItem
                        {
                            Code = "DalvarixServiceFeeGST",
                            AmountCents = 0,
                        },
                    ]);
                    break;
                case DataMeshAcquirerId:
                    // authorizationResult.PaymentGatewayProcessingFee is junk from datamesh, need to use CardFee
                    target.ItemisedPaymentAmounts ??= [];
                    target.ItemisedPaymentAmounts.AddRange([
                        new ItemisedItem
                        {
                            Code = "BasePosAmount",
                            AmountCents = authorizationResult.TransactedCardAmount.DecimalToCents(AppState.CurrentCulture),
                        },
                        new ItemisedItem
                        {
                            Code = "Tip",
                            AmountCents = tipAmount.GetValueOrDefault().DecimalToCents(AppState.CurrentCulture),
                        },
                        new ItemisedItem
                        {
                            Code = "DalvarixServiceFee",
                            AmountCents = surchargeAmount.GetValueOrDefault().DecimalToCents(AppState.CurrentCulture),
                        },
                        new ItemisedItem
                        {
                            Code = "DalvarixServiceFeeGST",
                            AmountCents = 0,
                        },
                    ]);
                    break;
            }
        }

        /// <summary>
        /// Fills start, end and route in that order. If a step throws, the fields set before it
        /// keep their values and the later ones stay unset.
        /// </summary>
        private static void PopulateTripGpsData(this TripItem trip, JobData job)
        {
            try
            {
                // The storage key is the trip id in lower-case hyphenated "D" form. Without a
                // TripId the key is an empty string.
                var tripId = trip.TripId?.ToString("D")?.ToLower() ?? string.Empty;
                var vehicleLocation = AppState.Storage.RetrieveVehicleLocationReport(tripId);
                // TryResolve leaves suburb null if the service is not registered. ToTripGps then
                // falls back to the report's location names.
                Mvx.IoCProvider.TryResolve(out SuburbNameService suburb);

                trip.TripStartLocation = job.ToTripGps(vehicleLocation?.Pickup, suburb, true);
                trip.TripEndLocation = job.ToTripGps(vehicleLocation?.DropOff, suburb, false);
                trip.TripRoute = vehicleLocation?.WayPoints?.ToTripRoute();
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, "Exception populate Trip GPS Item", ex);
            }
        }

        /// <summary>
        /// A street hail whose job number equals its hail reference has no booking id. For example,
        /// JobNumber 1234 with StreetHailRef 1234 gives "", and a booked job 5678 gives "5678".
        /// </summary>
        private static string TryGetBookingId(this JobData job) =>
            job.IsStreetHail && (long)job.JobNumber == job.StreetHailRef
                ? string.Empty
                : job.JobNumber.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// A positive hail reference takes precedence. StreetHailRef 42 gives "42", while 0 or a
        /// negative value falls back to the job number.
        /// </summary>
        private static string TryGetTripNumber(this JobData job) =>
            job.StreetHailRef <= 0
                ? job.JobNumber.ToString(CultureInfo.InvariantCulture)
                : job.StreetHailRef.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// Finds the first additional amount named "SurchargeTax", in any letter case, and returns
        /// its value in cents. It returns 0 when the response, the list or the entry is missing.
        /// </summary>
        private static int TryGetSurchargeTax(AmountsResp response)
        {
            var surchargeTax = response?.AdditionalAmounts?
                .FirstOrDefault(a => a.Name.Equals("SurchargeTax", StringComparison.OrdinalIgnoreCase));

            return surchargeTax == null
                ? 0
                : (surchargeTax.Value ?? 0).DecimalToCents(AppState.CurrentCulture);
        }

        /// <summary>
        /// Makes sure a terminal-backed payment holds a typed MessageHeader and PaymentResponse. It
        /// first reparses raw values already on the payment, then falls back to the stored terminal
        /// response found by transaction id. Outcomes go to analytics, and no exception escapes.
        /// </summary>
        private static void TryResolvePaxPaymentResponse(this PaymentDetails payment)
        {
            try
            {
                // only for payments via PAX terminal
                if (payment is AccountPaymentDetails or SubsidyPaymentDetails
                    || payment is CashPaymentDetails { IsUseTerminal: false })
                {
                    // These payment types never went through a terminal, so there is nothing to
                    // restore.
                    return;
                }

                // No need to retrieve when payment terminal response is available
                if (payment.PaymentTerminalMessageHeader != null && payment.PaymentTerminalResponse != null)
                {
                    // Already typed means there is nothing to do.
                    if (payment.PaymentTerminalMessageHeader is MessageHeader &&
                        payment.PaymentTerminalResponse is PaymentResponse)
                    {
                        return;
                    }

                    // The stored values may be raw objects rather than typed ones, so they are
                    // reparsed under the keys the parser expects.
                    var retrieveParsed = FusionSatelliteExtensions.ParsePaymentResponse(new Dictionary<string, object>()
                    {
                        { "MessageHeader", payment.PaymentTerminalMessageHeader },
                        { "PaymentResponse", payment.PaymentTerminalResponse }
                    });

                    // check result again
                    if (retrieveParsed.MessageHeader is { } paymentMessageHeader &&
                        retrieveParsed.MessagePayload is PaymentResponse paymentResponse)
                    {
                        // The payment object is mutated in place, so later builders and the caller
                        // see the typed values.
                        payment.PaymentTerminalMessageHeader = paymentMessageHeader;
                        payment.PaymentTerminalResponse = paymentResponse;
                        return;
                    }
                }

                // Reached when either value was missing or reparsing failed. A lookup in storage
                // needs the terminal transaction id.
                if (payment == null ||
                    string.IsNullOrEmpty(payment.PaymentTerminalTransactionId))
                {
                    AppState.AppAnalytics.ReportWarning(
                        AppAnalyticsEvent.SettlementService,
                        "Invalid terminal payment response Id");
                    return;
                }

                // By default EFTPOS is PAX device, so lets get the device transaction Id
                var retrieveData = AppState.Storage.RetrievePaxPaymentResponse(
                    payment.PaymentTerminalTransactionId ?? string.Empty);
                // A missing or empty stored record leaves the payment unchanged, apart from a
                // warning.
                if (retrieveData == null || retrieveData.Count() == 0)
                {
                    AppState.AppAnalytics.ReportWarning(
                        AppAnalyticsEvent.SettlementService,
                        $"Retrieve terminal payment response failed - {payment.PaymentTerminalTransactionId}");
                    return;
                }

                // A parse failure also leaves the payment unchanged.
                var parsed = FusionSatelliteExtensions.ParsePaymentResponse(retrieveData);
                if (parsed == null)
                {
                    AppState.AppAnalytics.ReportWarning(
                        AppAnalyticsEvent.SettlementService,
                        $"Parsing terminal payment response error - {payment.PaymentTerminalTransactionId}");
                    return;
                }

                // log status
                var retrieveDictionary = new Dictionary<string, string>();
                // Both values are assigned even when null, replacing any raw values that could not
                // be parsed above.
                payment.PaymentTerminalMessageHeader = parsed.MessageHeader;
                retrieveDictionary.Add("payment response header",
                    payment.PaymentTerminalMessageHeader != null ? "success" : "failed");
                payment.PaymentTerminalResponse = parsed.MessagePayload as PaymentResponse;
                retrieveDictionary.Add("payment response",
                    payment.PaymentTerminalResponse != null ? "success" : "failed");

                // One analytics event per part: info when that part was restored, a warning when
                // it failed.
                foreach (var result in retrieveDictionary)
                {
                    if (result.Value == "success")
                    {
                        AppState.AppAnalytics.ReportInfo(
                            AppAnalyticsEvent.SettlementService,
                            $"Retrieve {result.Key} {result.Value} - {payment.PaymentTerminalTransactionId}");
                    }
                    else
                    {
                        AppState.AppAnalytics.ReportWarning(
                            AppAnalyticsEvent.SettlementService,
                            $"Retrieve {result.Key} {result.Value} - {payment.PaymentTerminalTransactionId}");
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so ToTrip carries on converting with
                // whatever the payment holds at that point.
                Logger.LogException(EventName, "Exception on retrieve PAX payment response to TripItem", ex);
            }
        }
    }
}
