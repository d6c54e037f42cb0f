/*
 * Builds the display text and charge-line lists that a job's screens show (job offer message, fare
 * breakdowns, paid totals), and holds the per-job payment, ride-share, toll and location state,
 * most of it marked for persistence with DataMember. The constructors stamp a fresh TripId, and
 * the packet constructor also records receipt time, odometer and plotted area. SetMeterOn and
 * SetPrepaidJob move the job to PickedUp and store tariff and fixed-price settings, while
 * ResetMeter clears the meter readings again. The ride-share methods edit OnboardRideShares, and
 * AllocateSharedFare splits only the newly accrued fare and distance across the ride shares
 * currently on board, keeping running totals between calls.
 */
using System.Collections.Concurrent;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Text;
using Newtonsoft.Json;
using DataMeshGroup.Fusion;
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.CardSwipe;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion;
using TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion.Fields;
using TaxiTabletUniversal.Core.ClientProtocol.Tolls;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.Entities;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core
{
    public partial class JobData
    {
        /// <summary>
        /// The argument steps by two per image (4, 6, 8), continuing the same pattern.
        /// </summary>
        public string CustomerRatingImage3 => GetCustomerRatingImage(4);
        public string CustomerRatingImage4 => GetCustomerRatingImage(6);
        public string CustomerRatingImage5 => GetCustomerRatingImage(8);

        #region UI methods

        /// <summary>
        /// Appends sections in a fixed order, each ending with a newline: tip, pickup time, area,
        /// pickup address, destination suburb, distance and conditions. A section whose flag is off
        /// or whose data is missing is left out entirely.
        /// </summary>
        public string JobOfferMessage
        {
            get
            {
                var strBuilder = new StringBuilder();

                if (JobPacket.IsTipDisplayedOnJobOffer)
                {
                    if (JobPacket.IsPercentageTipPresent)
                    {
                        // A percentage tip takes precedence over a fixed tip. For example,
                        // PercentageTip 10 gives "Tip: 10%" followed by a blank line that
                        // separates it from the rest of the message.
                        strBuilder.Append("Tip: ").Append(JobPacket.PercentageTip.ToString()).Append("%").Append(Environment.NewLine).Append(Environment.NewLine);
                    }
                    else if (JobPacket.IsFixedTipPresent)
                    {
                        // Formats with the "C" specifier under AppState.CurrentCulture, so the
                        // currency symbol and decimals follow the app's culture rather than the
                        // thread's.
                        strBuilder.Append("Tip: ").Append(JobPacket.FixedTip.ToString("C", AppState.CurrentCulture)).Append(Environment.NewLine).Append(Environment.NewLine);
                    }
                }

                // No format provider is passed, so the abbreviated month name comes from the
                // current thread culture; hours use the 24-hour clock.
                strBuilder.Append(FirstPickupLocation.RequestedArrivalTime_local.ToString("MMM dd - HH:mm")).Append(Environment.NewLine);
                // The area line needs both the flag and a successful area lookup for the pickup
                // coordinates; if TryGetAreaVector fails, the line is silently skipped.
                if (JobPacket.IsJobOfferShowAreaNumberAndName && AppState.ConfigModules.TryGetAreaVector(FirstPickupLocation.GetLatLon(), out AreaVector? availableArea))
                {
                    strBuilder.Append("Pickup Area: ").Append(availableArea.NumberAndName).Append(Environment.NewLine);
                }

                // The three address modes are exclusive and checked in priority order: full
                // address, then hidden street number, then suburb. If none is set, no address line
                // appears.
                if (JobPacket.IsJobOfferShowFullPickupAddress)
                {
                    strBuilder.Append("Pickup Address: ");
                    strBuilder.Append(FirstPickupLocation.FullAddress).Append(Environment.NewLine);
                }
                else if (JobPacket.IsJobOfferStreetNumberHidden)
                {
                    strBuilder.Append("Pickup Address: ");
                    // The hidden street number text goes before HideNumberAddress, separated by a
                    // single space.
                    strBuilder.Append(JobPacket.HiddenStreetNumberForJobOffer).Append(" ").Append(FirstPickupLocation.HideNumberAddress).Append(Environment.NewLine);
                }
                else if (JobPacket.IsJobOfferShowSuburb)
                {
                    strBuilder.Append("Pickup Suburb: ");
                    strBuilder.Append(FirstPickupLocation.Suburb).Append(Environment.NewLine);
                }

                // Needs a non-null JobLocations list and a last drop-off that has an Address;
                // otherwise the destination line is omitted.
                if (JobPacket.IsJobOfferShowDestinationSuburb && JobPacket.JobLocations != null)
                {
                    var lastDropoff = LastDropoffLocation;
                    if (lastDropoff is { Address: not null })
                    {
                        strBuilder.Append("Destination Suburb: ").Append(lastDropoff.Address.Suburb)
                            .Append(Environment.NewLine);
                    }
                }

                if (JobPacket.IsJobOfferShowDistanceToPickup)
                {
                    // The distance from the vehicle's current position to the first pickup, in
                    // meters, is turned into text by the shared formatter's "distance" format.
                    var distanceMeters = AppState.Location.GetDistanceMeters(FirstPickupLocation.LocationMIF);
                    strBuilder.Append("Distance to Pickup: ").Append(FriendlyFormatter.SharedInstance.Format("distance", distanceMeters)).Append(Environment.NewLine);
                }

                var conditions = JobPacket.JobOfferDisplayedConditions.GetDescriptions();
                // The conditions line only appears when there is at least one description;
                // multiple conditions are joined with ", ".
                if (conditions.Any()) strBuilder.Append("Job Conditions: ").Append(string.Join(", ", conditions)).Append(Environment.NewLine);

                return strBuilder.ToString();
            }
        }

        private TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion.Template _POCTemplate = new TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion.Template();

        /// <summary>
        /// Extras are itemised only when AppState.IsIvtVehicle is true; otherwise they are shown as
        /// a single Extras line.
        /// </summary>
        public bool ShowItemisedExtras => AppState.IsIvtVehicle;

        /// <summary>
        /// Uses the current Fare and hides POC tip and total fields.
        /// </summary>
        public List<ChargeItem> StandardPriceBreakdown => GetPriceBreakdown(PriceBreakdownMethod.Standard, ShowItemisedExtras, false);

        /// <summary>
        /// Same as StandardPriceBreakdown, but with ActualFare in place of Fare through the
        /// isFullyPaid argument.
        /// </summary>
        public List<ChargeItem> StandardPriceBreakdownFullyPaid => GetPriceBreakdown(PriceBreakdownMethod.Standard, ShowItemisedExtras, false, true);

        public List<ChargeItem> PaidPriceBreakdown => GetAddedPriceBreakdown();

        /// <summary>
        /// Set only as a side effect of GetAddedPriceBreakdown, so it holds the result of the most
        /// recent call and is false before the first.
        /// </summary>
        public bool IsSubTotalNotEqualToTotal { get; set; }

        /// <summary>
        /// Builds the lines in three phases: fare lines, then either the POC template's currency
        /// fields or the toll, levy, booking-fee and tax lines, then extras. The list order is the
        /// display order.
        /// </summary>
        public List<ChargeItem> GetPriceBreakdown(PriceBreakdownMethod priceBreakdownMethod, bool showItemisedExtras = false, bool showTipAndTotal = false, bool isFullyPaid = false)
        {
            var chargeItems = new List<ChargeItem>();
            var fare = isFullyPaid ? ActualFare : Fare;
            if (priceBreakdownMethod == PriceBreakdownMethod.MergeFareAndFlagfall)
            {
                // Merges flagfall into one fare line. For example, fare 12.50 and FlagFall 4.20
                // give a single Fare line of 16.70.
                chargeItems.Add(new ChargeItem(AppState.Language.Fare, (fare + FlagFall).ToCurrencyString()));
            }
            else
            {
                var flagFall = FlagFall;
                // A zero flagfall is omitted rather than shown as 0.00.
                if (flagFall != 0) chargeItems.Add(new ChargeItem(AppState.Language.Flagfall, flagFall.ToCurrencyString()));
                if (priceBreakdownMethod == PriceBreakdownMethod.BreadkoutWaitingTime)
                {
                    var meterFareData = MeterFareData;
                    if (meterFareData != null)
                    {
                        chargeItems.Add(new ChargeItem("Fare: Distance", meterFareData.FareDistanceContribution.ToCurrencyString()));
                        chargeItems.Add(new ChargeItem("Fare: Waiting Time ", meterFareData.FareTimeContribution.ToCurrencyString()));
                        // The multi-hire line is the remainder after distance and time. For
                        // example, fare 30.00, distance 18.00 and waiting 7.00 give a Multi-Hire
                        // line of 5.00.
                        if (IsMultiHire)
                            chargeItems.Add(new ChargeItem("Fare: Multi-Hire ", (fare - meterFareData.FareDistanceContribution - meterFareData.FareTimeContribution).ToCurrencyString()));
                    }
                    else
                    {
                        // Without meter data there is no distance/time split to show, so it falls
                        // back to a single fare line.
                        chargeItems.Add(new ChargeItem(AppState.Language.Fare, fare.ToCurrencyString()));
                    }
                }
                else
                {
                    chargeItems.Add(new ChargeItem(AppState.Language.Fare, fare.ToCurrencyString()));
                }
            }

            // A non-empty POC template replaces the toll, levy, booking-fee and tax lines
            // entirely.
            if (!POCTemplate.IsEmpty)
            {
                // Only visible currency-expression fields with a non-blank label become lines.
                var fields = POCTemplate.Fields.Where(x => x.IsCurrencyExpressionField && x.IsVisible && !string.IsNullOrWhiteSpace(x.DisplayLabel));
                if (!showTipAndTotal)
                {
                    // Filters out both the special "tip" and "total" ids and any field labelled
                    // "total" in any letter case, which also catches totals that carry no special
                    // id.
                    fields = fields.Where(x => x.SpecialFieldId != "tip" && x.SpecialFieldId != "total");
                    fields = fields.Where(x => x.DisplayLabel.ToLower() != "total");
                }

                // Labels are cut to 13 characters, and the field's unformatted value is passed
                // through as the amount.
                chargeItems.AddRange(fields.Select(x => new ChargeItem(x.DisplayLabel.Truncate(13), x.UnformattedValue)));
            }
            else
            {
                //This    will  generally handled in  POC on jobs
                if (Toll != 0) chargeItems.Add(new ChargeItem(AppState.Language.Tolls, Toll.ToCurrencyString()));
                // A zero levy amount is omitted.
                if (Levies != 0) chargeItems.Add(new ChargeItem(AppState.Language.Levies, Levies.ToCurrencyString()));
                {
                    var meterFareData = MeterFareData;
                    if (meterFareData != null)
                    {
                        // Booking fee and tax come only from meter data and are added only when
                        // non-zero. The labels carry a trailing space.
                        if (meterFareData.BookingFee != 0) chargeItems.Add(new ChargeItem(AppState.Language.BookingFee + " ", meterFareData.BookingFee.ToCurrencyString()));
                        if (meterFareData.Tax != 0) chargeItems.Add(new ChargeItem(AppState.Language.Tax + " ", meterFareData.Tax.ToCurrencyString()));
                    }
                }
            }

            // When extras are not itemised, the single Extras line is added even when the amount
            // is zero, unlike flagfall, tolls and levies.
            if (showItemisedExtras && ItemisedExtras.Any())
            {
                // PriceCents is converted from cents to a currency string with
                // AppState.CurrentCulture.
                chargeItems.AddRange(ItemisedExtras.Select(x => new ChargeItem(x.Name, ((decimal)x.PriceCents).CentsToCurrencyString(AppState.CurrentCulture))));
            }
            else
            {
                chargeItems.Add(new ChargeItem(AppState.Language.Extras + " ", Extras.ToCurrencyString()));
            }

            return chargeItems;
        }

        /// <summary>
        /// Builds the paid summary. The subtotal, fee and tip lines appear only when the subtotal
        /// differs from the paid total, and the list always ends with a blank spacer and the total
        /// line.
        /// </summary>
        public List<ChargeItem> GetAddedPriceBreakdown()
        {
            var chargeItems = new List<ChargeItem>();

            var totalHeading = AppState.Language.Total.ToUpper();
            var subTotal = TotalExTipExCardFee;
            // With HideCardFees set, the total shown excludes card fees, and the fees line below
            // is suppressed to match.
            var paidTotal = AppState.CityFleetSettings.HideCardFees ? TotalExCardFee : Total;

            // Multi-hire jobs report the amounts paid for this hire rather than the job totals,
            // under a multi-hire heading.
            if (IsMultiHire)
            {
                totalHeading = AppState.Language.Multi_Hire_Total.ToUpper();
                subTotal = AmountPaidExTipExCardFee;
                paidTotal = AppState.CityFleetSettings.HideCardFees ? AmountPaidExCardFee : AmountPaidTotal;
            }

            // Sets the public flag as a side effect, which the view can use to decide whether
            // subtotal lines are shown.
            IsSubTotalNotEqualToTotal = subTotal != paidTotal;

            if (IsSubTotalNotEqualToTotal)
            {
                // For example, a subtotal of 40.00 with paid total 45.00, TipTotal 5.00 and no
                // card fee gives SUBTOTAL 40.00, Tips 5.00, a blank line, then TOTAL 45.00.
                chargeItems.Add(new ChargeItem(AppState.Language.Subtotal.ToUpper(), subTotal.ToCurrencyString(), BaseViewModel.Color_AlertMajor));

                if (CardFeeTotal > 0 && !AppState.CityFleetSettings.HideCardFees)
                    chargeItems.Add(new ChargeItem(AppState.Language.Fees, CardFeeTotal.ToCurrencyString()));

                if (TipTotal > 0)
                    chargeItems.Add(new ChargeItem(AppState.Language.Tips, TipTotal.ToCurrencyString()));

            }

            chargeItems.Add(new ChargeItem("", "")); // space before total
            chargeItems.Add(new ChargeItem(totalHeading, paidTotal.ToCurrencyString(), BaseViewModel.Color_AlertMajor));

            return chargeItems;
        }
        /// <summary>
        /// Hidden whenever the packet has location event messages; otherwise shown when any job
        /// location reports call-out allowed in the first item of its tuple.
        /// </summary>
        public bool IsCallOutVisible => !JobPacket.HasLocationEventMessages && JobPacket.JobLocations.Any(x => x.IsCallOutAllowed().Item1);
        public string JobOfferComments => JobPacket.JobOfferComments;
        public string JobDescriptor => JobPacket.JobDescriptor;

        #endregion

        /// <summary>
        /// A ConcurrentQueue lets split amounts be enqueued and dequeued from different threads
        /// without an explicit lock.
        /// </summary>
        [DisallowNull]
        private ConcurrentQueue<decimal> SplitPayments = new ConcurrentQueue<decimal>();

        /// <summary>
        /// Keyed by a byte index, with one card swipe record per key.
        /// </summary>
        private readonly ConcurrentDictionary<byte, CardSwipeRecord> AccountCardSwipes = new ConcurrentDictionary<byte, CardSwipeRecord>();

        /// <summary>
        /// The promotion fields can only be set inside this class and default to empty strings.
        /// </summary>
        [DataMember]
        public string DriverAddedPromotionCode { get; private set; } = "";

        [DataMember]
        public string PromotionCodeUserEmail { get; private set; } = "";

        [DataMember]
        public List<AccountPaymentDetails> FinalizedAccounts { get; } = new List<AccountPaymentDetails>();

        [DataMember]
        public List<CreditCardPaymentDetails> FinalizedCreditCards { get; } = new List<CreditCardPaymentDetails>();

        [DataMember]
        public List<CashPaymentDetails> CashPayments { get; } = new List<CashPaymentDetails>();

        [DataMember]
        public List<SubsidyPaymentDetails> SubsidyPayments { get; } = new List<SubsidyPaymentDetails>();

        [DataMember]
        public List<TollEvent> TollEvents { get; } = new List<TollEvent>();

        [DataMember]
        public List<LevyInfo> AutomatedLeviesList { get; } = new List<LevyInfo>();

        [DataMember]
        public ConcurrentDictionary<int, JobLocationState> JobLocationStates { get; } = new ConcurrentDictionary<int, JobLocationState>();

        /// <summary>
        /// Keyed by ride share Id; ReplaceRideShares stores each entry under rideShare.Id.
        /// </summary>
        [DataMember]
        public ConcurrentDictionary<string, RideShare> OnboardRideShares { get; } = new ConcurrentDictionary<string, RideShare>();

        [DataMember]
        public List<RideShare> FinalizedRideShares { get; } = new List<RideShare>();

        [DataMember]
        public List<LocationEventMessage> LocationEventMessages { get; } = new List<LocationEventMessage>();

        /// <summary>
        /// DateTime.MinValue is the unset default.
        /// </summary>
        [DataMember]
        public DateTime JobAcceptedDateTime_Utc { get; set; } = DateTime.MinValue;

        [DataMember]
        public string MeterTripID { get; set; } = "";

        [DataMember]
        public DateTime JobUpdatedDateTimeUtc { get; private set; } = DateTime.MinValue;

        /// <summary>
        /// Defaults to -1 until an odometer value is stored.
        /// </summary>
        [DataMember]
        public double JobAcceptedOdometer { get; set; } = -1d;

        [DataMember]
        public DateTime MaximumExtrasDateTime { get; set; } = DateTime.MinValue;

        [DataMember]
        public List<LatLon> TurnByTurnDirections { get; set; } = new List<LatLon>();

        [DataMember]
        public DateTime TurnByTurnETAFirstPickupUtc { get; set; } = DateTime.MinValue;

        [DataMember]
        public Dictionary<string, decimal> ForeignCurrencyTotals { get; private set; } = new Dictionary<string, decimal>();

        [DataMember]
        public ConcurrentQueue<JobInfoUpdate> InboundJobInfoUpdates { get; private set; } = new ConcurrentQueue<JobInfoUpdate>();

        /// <summary>
        /// Excluded from JSON serialization and created through PacketFactory rather than with new.
        /// </summary>
        [JsonIgnore]
        public JobPacket JobPacket { get; private set; } = PacketFactory.Instance.CreatePacket<JobPacket>();

        /// <summary>
        /// Selects which onboard ride share SetManualRideShare updates.
        /// </summary>
        [DataMember]
        public string PayingRideShareId { get; set; } = "";

        /// <summary>
        /// Defaults to DateTime.MaxValue when no background reject time has been set.
        /// </summary>
        [JsonIgnore]
        public DateTime JobOfferBackgroundReject_Utc { get; set; } = DateTime.MaxValue;

        [JsonIgnore]
        public DateTime LastFullDetailRequestDateTimeUTC { get; set; } = DateTime.MinValue;

        [JsonIgnore]
        public JobHistoryHeader HistoryHeader { get; } = new JobHistoryHeader();

        /// <summary>
        /// Defaults to a null method with a zero amount.
        /// </summary>
        public (SpecialPaymentMethod, decimal) PendingSpecialPaymentByCard { get; private set; } = (null, 0m);

        /// <summary>
        /// Defaults to -1 until a leg index is set.
        /// </summary>
        public int CurrentAccessJobLegIndex { get; set; } = -1;

        /// <summary>
        /// Used by CreateJobHistoryHeader; only a TripId is assigned.
        /// </summary>
        public JobData()
        {
            TripId = Guid.NewGuid();
        }

        /// <summary>
        /// JobArriveDateTime starts equal to the local receipt time, and SetMeterOn or
        /// SetPrepaidJob may later move it forward. streetHailRef defaults to int.MinValue when
        /// none is given.
        /// </summary>
        public JobData(byte[] jobPacketData, short plottedAreaNumberBeforeJob, int streetHailRef = int.MinValue)
        {
            TripId = Guid.NewGuid();
            JobReceivedDateTime = DateTime.Now;
            JobArriveDateTime = JobReceivedDateTime;
            JobReceivedOdometerMeters = AppState.Location.OdometerMeters;
            PlottedAreaNumberBeforeJob = plottedAreaNumberBeforeJob;
            StreetHailRef = streetHailRef;
            JobPacketData = jobPacketData;
        }

        /// <summary>
        /// HistoryHeader is get-only, so the nested initializer sets Title, JobCount and ShiftData
        /// on the existing header instance instead of replacing it.
        /// </summary>
        public static JobData CreateJobHistoryHeader(string title, DateTime endDateTime, int jobCount, ShiftDataExtended shiftData)
        {
            return new JobData
            {
                JobReceivedDateTime = endDateTime,
                HistoryHeader = { Title = title, JobCount = jobCount, ShiftData = shiftData }
            };
        }

        /// <summary>
        /// Replaces the packet data and stamps the update time in UTC.
        /// </summary>
        public void UpdateJobPacket(byte[] jobPacketData)
        {
            JobPacketData = jobPacketData;
            JobUpdatedDateTimeUtc = DateTime.UtcNow;
        }

        /// <summary>
        /// Copies the acknowledged booking, fee and tariff values into JobPacket and marks the
        /// meter-on acknowledgement, then calls RefreshCurrentState. Convert.ToUInt64 throws if
        /// BookingNumber cannot be converted to an unsigned 64-bit value.
        /// </summary>
        public void UpdateStreetHail(StreetHailAckResponse streetHailAckResponse)
        {
            IsMeterOnAckReceived = true;
            JobPacket.JobIndex = streetHailAckResponse.JobIndex;
            JobPacket.JobNumber = Convert.ToUInt64(streetHailAckResponse.BookingNumber);
            JobPacket.CityID = streetHailAckResponse.CityID;
            JobPacket.POCTemplateID = streetHailAckResponse.POCTemplateID;
            JobPacket.CreditCardProcessingFeeCents = streetHailAckResponse.CreditCardProcessingFeeCents;
            JobPacket.CreditCardProcessingRatio = streetHailAckResponse.CreditCardProcessingRatio;
            JobPacket.CreditCardProcessingCapCents = streetHailAckResponse.CreditCardProcessingCapCents;
            JobPacket.SoftMeterTariff = streetHailAckResponse.SoftMeterTariff;
            JobPacket.IsSoftMeterExtendedConfigPresent = streetHailAckResponse.IsSoftMeterExtendedSettingsPresent;
            JobPacket.TariffType = streetHailAckResponse.TariffType;
            JobPacket.DebitCardProcessingFeeCents = streetHailAckResponse.DebitCardProcessingFeeCents;
            JobPacket.DebitCardProcessingRatio = streetHailAckResponse.DebitCardProcessingRatio;
            JobPacket.DebitCardProcessingCapCents = streetHailAckResponse.DebitCardProcessingCapCents;
            RefreshCurrentState();
        }

        /// <summary>
        /// Only the soft-meter tariff is taken from the update, and only when its flag is set and
        /// the tariff is not null.
        /// </summary>
        public void UpdateJob(JobUpdate jobUpdate)
        {
            if (jobUpdate.IsSoftMeterSettingsPresent && jobUpdate.SoftMeterTariff is not null)
            {
                JobPacket.SoftMeterTariff = jobUpdate.SoftMeterTariff;
            }
        }

        /// <summary>
        /// Records the meter-on moment from AppState.Location (local time, odometer, GPS) and sets
        /// the job to PickedUp. It then makes sure at least one ride share is on board.
        /// </summary>
        public void SetMeterOn(MeterStartType meterStartMethod, int meterSuppliedTariff, decimal driverFixedPrice, bool isLostOrNoMeterOn, bool useMeterFareForFixedPriceJobs, DateTime? meterStartedDateTime = null, IList<RideShare> rideShares = null, int meterSuppliedTariffId = 0)
        {
            JobStatus = JobStatusType.PickedUp;
            MeterOnDateTime = DateTime.Now;
            MeterOnOdometerReading = AppState.Location.OdometerMeters;
            MeterOnLocation = AppState.Location.Current.GpsLocation;
            MeterStartMethod = meterStartMethod;
            MeterSuppliedTariff = meterSuppliedTariff;
            MeterSuppliedTariffId = meterSuppliedTariffId;
            // A zero or negative driverFixedPrice leaves any existing DriverFixedPrice in place.
            if (driverFixedPrice > 0)
            {
                DriverFixedPrice = driverFixedPrice;
            }

            IsLostOrNoMeterOn = isLostOrNoMeterOn;
            UseMeterFareForFixedPriceJobs = useMeterFareForFixedPriceJobs;
            // A null or DateTime.MinValue start time is ignored, keeping the current
            // MeterStartedDateTime.
            if (meterStartedDateTime.HasValue && meterStartedDateTime.Value > DateTime.MinValue)
            {
                MeterStartedDateTime = meterStartedDateTime;
            }

            // Moves the arrival time forward to the last stationary reset if that is later; it is
            // never moved earlier.
            if (AppState.Location.StationaryResetDateTime > JobArriveDateTime)
            {
                JobArriveDateTime = AppState.Location.StationaryResetDateTime;
            }

            if (rideShares != null)
            {
                foreach (var rideShare in rideShares)
                {
                    // Each supplied ride share is added with 0 for both numeric arguments.
                    AddRideShare(rideShare, 0, 0);
                }
            }

            // If no ride share is on board after the supplied ones, an automatic one named with
            // the current HH:mm:ss time is added.
            if (OnboardRideShares.IsEmpty)
            {
                AddRideShare(new RideShare(DateTime.Now.ToString("HH:mm:ss"), RideShare.AllocationTypeEnum.Automatic), 0, 0);
            }
        }

        /// <summary>
        /// Matches SetMeterOn, but flags the job as a prepaid fixed price and records no meter-on
        /// time, odometer or location, and adds no ride shares.
        /// </summary>
        public void SetPrepaidJob(MeterStartType meterStartMethod, int meterSuppliedTariff, decimal driverFixedPrice, bool isLostOrNoMeterOn, bool useMeterFareForFixedPriceJobs, DateTime? meterStartedDateTime = null, int meterSuppliedTariffId = 0)
        {
            JobStatus = JobStatusType.PickedUp;
            IsPrepaidDriverFixedPrice = true;
            MeterStartMethod = meterStartMethod;
            MeterSuppliedTariff = meterSuppliedTariff;
            MeterSuppliedTariffId = meterSuppliedTariffId;
            if (driverFixedPrice > 0)
            {
                DriverFixedPrice = driverFixedPrice;
            }

            IsLostOrNoMeterOn = isLostOrNoMeterOn;
            UseMeterFareForFixedPriceJobs = useMeterFareForFixedPriceJobs;
            if (meterStartedDateTime.HasValue && meterStartedDateTime.Value > DateTime.MinValue)
            {
                MeterStartedDateTime = meterStartedDateTime;
            }

            if (AppState.Location.StationaryResetDateTime > JobArriveDateTime)
            {
                JobArriveDateTime = AppState.Location.StationaryResetDateTime;
            }
        }

        /// <summary>
        /// Clears the meter readings, acknowledgements, cached fare data and driver-set prices;
        /// JobStatus and ride shares are left unchanged.
        /// </summary>
        public void ResetMeter()
        {
            MeterOnDateTime = DateTime.MinValue;
            MeterOnLocation = default(GPSLocation);
            MeterOnOdometerReading = 0d;
            MeterOffDateTime = DateTime.MinValue;
            MeterOffLocation = default(GPSLocation);
            MeterOffOdometerReading = 0d;
            IsMeterOnAckReceived = false;
            IsMeterOffAckReceived = false;
            _MeterFareData = null;
            DriverFixedPrice = 0;
            DriverSetFareCents = 0;
            DriverSetFareDescription = string.Empty;
        }

        /// <summary>
        /// Hands out only the increase since the last call. For example, with 10.00 already
        /// allocated and 1600 cents present, 6.00 remains, and two onboard ride shares each receive
        /// 3.00. Math.Max clamps a shrinking fare or distance to zero, so nothing already allocated
        /// is taken back.
        /// </summary>
        private void AllocateSharedFare(decimal presentFlagFallAndFare_cents, decimal presentTripTotalDistance_meters)
        {
            var fareToAllocate = Math.Max(0, Money.DecimalFromCents(presentFlagFallAndFare_cents, AppState.CurrentCulture) - _AllocatedSharedFare);
            var distanceToAllocate = Math.Max(0, presentTripTotalDistance_meters - _AllocatedTripDistance);
            // A shrinking distance is only logged; allocation still runs with zero distance.
            if (_AllocatedTripDistance > presentTripTotalDistance_meters)
            {
                Logger.LogWarning("RideShare", "Present Trip Distance less than amount already allocated!", LogPriority.Normal,
                    new Dictionary<string, object>
                    {
                        { "Data", $"Present Trip Distance: {presentTripTotalDistance_meters:N4},  Allocated Trip Distance: {_AllocatedTripDistance:N4}" }
                    });
            }

            // The remaining fare is divided equally, and every onboard ride share receives the
            // full distance increase rather than a share of it.
            var farePerRideShare = fareToAllocate / OnboardRideShareCount;
            foreach (var rideShare in OnboardRideShares.Values)
            {
                rideShare.FareAllocation += farePerRideShare;
                rideShare.TotalDistance += distanceToAllocate;
            }

            // The running totals are updated after distribution so the next call allocates only
            // newer fare and distance.
            _AllocatedSharedFare += fareToAllocate;
            _AllocatedTripDistance += distanceToAllocate;
        }

        /// <summary>
        /// Applies to the ride share named by PayingRideShareId and then resets the payment splits;
        /// if that id is not on board, nothing changes.
        /// </summary>
        public void SetManualRideShare(decimal value, Money foreignCurrency = null)
        {
            if (OnboardRideShares.TryGetValue(PayingRideShareId, out var rideShare))
            {
                rideShare.ExplicitShare = value;
                rideShare.ForeignCurrency = foreignCurrency;
                ResetPaymentSplits();
            }
        }

        /// <summary>
        /// An unknown id is ignored.
        /// </summary>
        public void AddRideShareExtra(string id, decimal extra)
        {
            if (OnboardRideShares.TryGetValue(id, out var rideShare))
            {
                rideShare.ExtrasAllocation += extra;
            }
        }

        /// <summary>
        /// Subtracts without a lower bound, and an unknown id is ignored.
        /// </summary>
        public void RemoveRideShareExtra(string id, decimal extra)
        {
            if (OnboardRideShares.TryGetValue(id, out var rideShare))
            {
                rideShare.ExtrasAllocation -= extra;
            }
        }

        /// <summary>
        /// A null list only logs. Otherwise the dictionary is cleared and refilled, where a
        /// duplicate Id keeps the last entry. The soft-meter change event is then raised and
        /// onboard jobs are persisted.
        /// </summary>
        public void ReplaceRideShares(IList<RideShare> rideShares)
        {
            Logger.LogInformation("RideShare", "ReplaceRideShares", LogPriority.Normal, null);
            if (rideShares != null)
            {
                OnboardRideShares.Clear();
                foreach (var rideShare in rideShares)
                {
                    OnboardRideShares[rideShare.Id] = rideShare;
                }

                AppState.SoftMeter.RaiseSoftMeterStateChange();
                AppState.Jobs.PersistOnboardJobs();
            }
        }
    }
}
