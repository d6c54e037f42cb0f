/*
 * Holds the persisted state of one taxi job on the tablet: the parsed job packet, meter readings
 * and timestamps, tolls and levies, driver-set prices, and the totals derived from them.
 * JobPacketData stores the packet as bytes and POCTemplateFullXml stores the price-on-completion
 * template as XML. Their setters rebuild the live objects and reset the state that depends on
 * them. Most money properties read a named special field from the POC template first, then fall
 * back to meter fare data or automated values. Setters such as MeterFareData, AutomatedToll,
 * AutomatedLevies, DriverFixedPrice and POCTemplate push values back into the template, so
 * template and meter data stay in step.
 */
using CommunityToolkit.Mvvm.Collections;
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using TaxiTabletUniversal.Core.ClientProtocol.CardSwipe;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion;
using TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion.Fields;
using TaxiTabletUniversal.Core.ClientProtocol.Tolls;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core;

[DataContract]
[DebuggerDisplay("#{JobNumber} status:{JobStatus}")]
public partial class JobData
{
    private const string EventName = "JobData";
    private MeterFares _MeterFareData;
    /// <summary>
    /// A value of zero or less here makes PendingRequestedTip return PresetTip instead.
    /// </summary>
    private decimal _PendingRequestedTip;
    private decimal _AutomatedToll;
    private decimal _AutomatedLevies;
    /// <summary>
    /// Set to true by TotalExTipExCardFee on the first mismatch between the template total and the
    /// calculated total; nothing here sets it back to false.
    /// </summary>
    private bool _IsPocTotalVsActualTotalReported;
    private decimal _AllocatedSharedFare;
    private decimal _AllocatedTripDistance;
    private decimal _DriverFixedPrice;
    private int _DriverSetFareCents;
    /// <summary>
    /// Cleared whenever a new POCTemplate is assigned.
    /// </summary>
    private bool _UseMeterToll;

    /// <summary>
    /// Serialized form of JobPacket. The getter encodes the current packet. The setter decodes into
    /// a fresh packet and replaces the current one only if parsing succeeds.
    /// </summary>
    [DataMember(Order = 1)]
    public byte[] JobPacketData
    {
        get
        {
            return JobPacket.ToByte();
        }
        private set
        {
            JobPacket packet = PacketFactory.Instance.CreatePacket<JobPacket>();
            // On a failed parse, the existing packet and all dependent state stay as they were.
            if (packet.TryParse(this, value))
            {
                // The old values are captured before the assignment below replaces JobPacket. Only
                // the old token and code are coalesced to empty, so a new null compares unequal to
                // "" and also resets the counter.
                string oldRcciToken = JobPacket.RCCIToken ?? "";
                string oldRcciSecurityCode = JobPacket.RCCISecurityCode ?? "";
                bool wasAccountNumberPresent = JobPacket.IsAccountNumberPresent;
                bool oldIsDiscountOrPromotionPresent = JobPacket.IsDiscountOrPromotionPresent;

                JobPacket = packet;

                // This runs when an account number appears, disappears or is replaced. The pending
                // account, the template and any swiped account cards are discarded. Assigning the
                // new template also reapplies fixed-price and meter values through the POCTemplate
                // setter.
                if (wasAccountNumberPresent || JobPacket.IsAccountNumberPresent)
                {
                    PendingAccount = null;
                    POCTemplate = new TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion.Template();
                    AccountCardSwipes?.Clear();
                }

                // Only fires when a discount or promotion that was present has been dropped from
                // the new packet.
                if (oldIsDiscountOrPromotionPresent && !JobPacket.IsDiscountOrPromotionPresent)
                {
                    RemovePromotion(false);
                }

                // A changed card token or security code starts verification again with zero failed
                // attempts.
                if (oldRcciToken != JobPacket.RCCIToken || oldRcciSecurityCode != JobPacket.RCCISecurityCode)
                {
                    RcciFailedVerificationAttempts = 0;
                }

                // Runs last so the refresh sees the new packet and all of the resets above.
                RefreshCurrentState();
            }
        }
    }

    /// <summary>
    /// Persisted full template state (GetState(true)). Blank input leaves the current template in
    /// place. If the XML fails to parse or the template cannot be built, the error is logged and
    /// the current template is kept.
    /// </summary>
    [DataMember(Order = 2)]
    protected string POCTemplateFullXml
    {
        get
        {
            return this.POCTemplate.GetState(true).ToString(SaveOptions.DisableFormatting) ?? "";
        }
        set
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                try
                {
                    XDocument pocState = XDocument.Parse(value);
                    // A null from CreateFromState falls back to an empty Template, so the setter
                    // below always receives a value.
                    POCTemplate = TaxiTabletUniversal.Core.AppState.ConfigModules.PriceOnCompletionTemplateManager.CreateFromState(pocState, IsComplete) ?? new TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion.Template();
                }
                catch (Exception ex)
                {
                    Logger.LogException("Job", "Error Parsing JobData.POCTemplateFullXml", ex);
                }
            }
        }
    }

    [DataMember]
    public AccountPaymentDetails PendingAccount { get; private set; }

    [DataMember]
    public bool IsNoShowMeterFareCharge { get; set; }

    [DataMember]
    public TollEvent ReturnToBoundary { get; set; }

    [DataMember]
    public decimal DistanceTraveledBeforeExitBoundary { get; set; }

    [DataMember]
    public int StreetHailRef { get; private set; }

    [DataMember]
    public double JobReceivedOdometerMeters { get; private set; }

    [DataMember]
    public short PlottedAreaNumberBeforeJob { get; private set; }

    [DataMember]
    public JobStatusType JobStatus { get; set; }

    [DataMember]
    public bool IsMeterOnAckReceived { get; set; }

    [DataMember]
    public bool IsMeterOffAckReceived { get; set; }

    [DataMember]
    public bool IsPriceAckReceived { get; set; }

    [DataMember]
    public bool IsMeterTripDetailsUploaded { get; set; }

    [DataMember]
    public uint MeterTripDetailsWaitingTimeSeconds { get; set; }

    [DataMember]
    public bool IsLostOrNoMeterOn { get; set; }

    [DataMember]
    public bool IsLostOrNoMeterOff { get; set; }

    [DataMember]
    public bool UseMeterFareForFixedPriceJobs { get; set; }

    [DataMember]
    public MeterStartType MeterStartMethod { get; set; }

    [DataMember]
    public DateTime JobReceivedDateTime { get; set; }

    [DataMember]
    public DateTime JobArriveDateTime { get; set; }

    [DataMember]
    public DateTime MeterOnDateTime { get; set; }

    [DataMember]
    public DateTime JobDepartDateTime { get; set; }

    [DataMember]
    public DateTime MeterOffDateTime { get; set; }

    [DataMember]
    public DateTime FinalizeDateTime { get; set; }

    [DataMember]
    public DateTime? MeterStartedDateTime { get; set; }

    [DataMember]
    public DateTime? MeterClearedDateTime { get; set; }

    [DataMember]
    public int MeterSuppliedTariff { get; set; }

    [DataMember]
    public int MeterSuppliedTariffId { get; set; }

    [DataMember]
    public double MeterOnOdometerReading { get; set; }

    [DataMember]
    public double MeterOffOdometerReading { get; set; }

    /// <summary>
    /// Null assignments are ignored, so the previous fare data stays.
    /// </summary>
    [DataMember]
    public MeterFares MeterFareData
    {
        get
        {
            return _MeterFareData;
        }
        set
        {
            if (value != null)
            {
                _MeterFareData = value;

                // Metered jobs always copy meter values into the template. Fixed-price jobs copy
                // them only when UseMeterFareForFixedPriceJobs is set.
                if (!IsFixedPrice || UseMeterFareForFixedPriceJobs)
                {
                    SetMeterValuesOnPOC(UseMeterFareForFixedPriceJobs);
                }

                // Keeps the highest extras amount seen and when it was reached. For example, with
                // 300 stored, an update of 500 stores 500 and stamps the time; a later update of
                // 200 leaves 500.
                if (MaximumExtrasCents < _MeterFareData.ExtrasCents)
                {
                    MaximumExtrasCents = _MeterFareData.ExtrasCents;
                    MaximumExtrasDateTime = DateTime.Now;
                }
            }
        }
    }

    [DataMember]
    public GPSLocation JobAcceptedLocation { get; set; }

    [DataMember]
    public GPSLocation MeterOnLocation { get; set; }

    [DataMember]
    public GPSLocation MeterOffLocation { get; set; }

    [DataMember]
    public MeterTripDetails MeterTripDetails { get; [param: DisallowNull] private set; }

    [DataMember]
    public int RcciFailedVerificationAttempts { get; set; }

    [DataMember]
    public bool IsRcciSecurityCodeVerifiedByUser { get; set; }

    [DataMember]
    public int AccountFailedVerificationAttempts { get; set; }

    [DataMember]
    public bool IsAccountVerificationCodeVerifiedByUser { get; set; }

    [DataMember]
    public bool BaseAssignedAccountHasBeenRemoved { get; set; }

    /// <summary>
    /// Changes only. An unchanged value does not rewrite the template. The new toll goes into the
    /// template's "toll" special field if it exists, and into the meter data as cents using the
    /// current culture.
    /// </summary>
    [DataMember]
    public decimal AutomatedToll
    {
        get
        {
            return _AutomatedToll;
        }
        set
        {
            if (_AutomatedToll != value)
            {
                _AutomatedToll = value;

                POCTemplate.TrySetSpecialFieldValue("toll", value);

                if (MeterFareData != null)
                {
                    MeterFareData.TollCents = Money.DecimalToCents(value, TaxiTabletUniversal.Core.AppState.CurrentCulture);
                }
            }
        }
    }

    /// <summary>
    /// Same pattern as AutomatedToll, written to the "levy" field and LeviesCents.
    /// </summary>
    [DataMember]
    public decimal AutomatedLevies
    {
        get
        {
            return _AutomatedLevies;
        }
        set
        {
            if (_AutomatedLevies != value)
            {
                _AutomatedLevies = value;

                POCTemplate.TrySetSpecialFieldValue("levy", value);

                if (MeterFareData != null)
                {
                    MeterFareData.LeviesCents = Money.DecimalToCents(value, TaxiTabletUniversal.Core.AppState.CurrentCulture);
                }
            }
        }
    }

    [DataMember]
    public string DriverAddedAccountNumber { get; set; }

    [DataMember]
    public bool SentJobAcceptBreach { get; set; }

    [DataMember]
    public bool SentJobApproachBreach { get; set; }

    /// <summary>
    /// Stored as 0 when a driver price is not allowed, which makes IsDriverFixedPrice false. The
    /// template's fixed price is refreshed on every assignment.
    /// </summary>
    [DataMember]
    public decimal DriverFixedPrice
    {
        get
        {
            return _DriverFixedPrice;
        }
        set
        {
            _DriverFixedPrice = IsDriverFixedPriceAllowed ? value : 0;
            UpdateFixedPriceOnPOC();
        }
    }

    /// <summary>
    /// IsDriverSetFare follows this value. It is true only for positive cents, so 0 or a negative
    /// value clears it.
    /// </summary>
    [DataMember]
    public int DriverSetFareCents
    {
        get
        {
            return _DriverSetFareCents;
        }
        set
        {
            _DriverSetFareCents = value;
            IsDriverSetFare = value > 0;
        }
    }

    public string DriverSetFareDescription { get; set; }

    /// <summary>
    /// True for street hails or when the fleet's fixed price matrix is active. Otherwise it depends
    /// on the meter setting for the booking kind, with separate settings for base fixed-price and
    /// standard bookings.
    /// </summary>
    public bool IsDriverFixedPriceAllowed
    {
        get
        {
            return IsStreetHail
                || TaxiTabletUniversal.Core.AppState.CityFleetSettings.FixedPriceMatrix.IsActive
                || (IsBaseFixedPrice && TaxiTabletUniversal.Core.AppState.ConfigModules.VehicleSettings.MeterSettings.IsDriverFixedPriceAllowedOnFixedPriceBookings)
                || (!IsBaseFixedPrice && TaxiTabletUniversal.Core.AppState.ConfigModules.VehicleSettings.MeterSettings.IsDriverFixedPriceAllowedOnStandardBookings);
        }
    }

    /// <summary>
    /// Returns 0 for bookings that are not base fixed-price, even when the packet carries a
    /// BasePrice.
    /// </summary>
    public decimal BaseFixedPrice
    {
        get
        {
            return JobPacket.IsBaseFixedPrice ? JobPacket.BasePrice : 0;
        }
    }

    /// <summary>
    /// High-water mark maintained by the MeterFareData setter.
    /// </summary>
    [DataMember]
    public decimal MaximumExtrasCents { get; set; }

    [DataMember]
    public int TurnByTurnDistanceToFirstPickup_m { get; set; }

    [DataMember]
    public int TurnByTurnDistanceToFirstPickup_sec { get; set; }

    [DataMember]
    public DateTime MeterStartChargingDateTime { get; set; }

    [DataMember]
    public bool IsProofOfDeliveryPhotoRequired { get; set; }

    [DataMember]
    public string ProofOfDeliveryPhotoPath { get; set; }

    [DataMember]
    public bool IsSignOnGlassCaptured { get; set; }

    [DataMember]
    public Guid TripId { get; set; }

    [DataMember]
    public bool IsMultiHire { get; set; }

    [DataMember]
    public int MultiHireDropCount { get; set; }

    [DataMember]
    public bool IsPrepaidDriverFixedPrice { get; set; }

    [DataMember]
    public bool HasMidTripPayments { get; set; }

    /// <summary>
    /// Null assignments are ignored. A new template resets _UseMeterToll, then receives the current
    /// fixed price and meter values.
    /// </summary>
    [JsonIgnore]
    public TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion.Template POCTemplate
    {
        get
        {
            return _POCTemplate;
        }
        private set
        {
            if (value != null)
            {
                _POCTemplate = value;
                _UseMeterToll = false;
                UpdateFixedPriceOnPOC();
                SetMeterValuesOnPOC(UseMeterFareForFixedPriceJobs);
            }
        }
    }

    [JsonIgnore]
    public decimal ExtrasChangeCents { get; set; }

    [JsonIgnore]
    public bool IsFareCancellationInitiated { get; set; }

    [JsonIgnore]
    public bool IsEnableBillingInitiated { get; set; }

    [JsonIgnore]
    public CreditCardPaymentDetails PendingCreditCard { get; private set; }

    /// <summary>
    /// A positive requested tip wins. Otherwise PresetTip is returned, so setting 0 restores the
    /// preset.
    /// </summary>
    [JsonIgnore]
    public decimal PendingRequestedTip
    {
        get
        {
            return _PendingRequestedTip > 0 ? _PendingRequestedTip : PresetTip;
        }
        set
        {
            _PendingRequestedTip = value;
        }
    }

    [JsonIgnore]
    public decimal POCTipTotal
    {
        get
        {
            // Reads the "tip" special field, or 0 when the template has none.
            return POCTemplate.TryGetSpecialFieldValue("tip", out decimal result) ? result : 0;
        }
        private set
        {
            // Writes to the "eptip" currency field if the template has one. Otherwise it sets
            // "tipopt" to 99 and writes the amount to "othertip". If neither layout exists, the
            // value is dropped.
            if (POCTemplate["eptip"] is CurrencyField eptip)
            {
                eptip.Value = value;
            }
            else if (POCTemplate["tipopt"] is NumberSelectField tipOpt && POCTemplate["othertip"] is CurrencyField othertip)
            {
                tipOpt.Value = 99;
                othertip.Value = value;
            }
        }
    }

    [JsonIgnore]
    public bool JobOfferExtended { get; set; }

    /// <summary>
    /// Builds a new collection on every read, so changes to it do not affect the job.
    /// </summary>
    public ObservableCollection<JobLocation> VisibleJobLocations
    {
        get
        {
            // A GIRO booking with a current access location shows only that location. Otherwise it
            // shows the packet locations whose CanShowLocation is true.
            ObservableCollection<JobLocation> jobLocations = (IsGIROBooking && TryGetCurrentAccessLocation(out JobLocation giroDestination))
                ? new([giroDestination])
                : new(JobPacket.JobLocations.Where(x => x.CanShowLocation));

            // Adds an open-ended placeholder destination, so the list always contains at least one
            // destination.
            if (!jobLocations.Any(x => x.IsDestination))
            {
                jobLocations.Add(new JobLocation(this, 1) { IsDestination = true, IsOpenEndedDestination = true });
            }

            return jobLocations;
        }
    }

    public bool IsAwaitingSignOnGlass
    {
        get
        {
            // Waiting requires that the packet requests a signature, supplies an upload URI, and
            // that no signature has been captured yet.
            return JobPacket.IsSignOnGlassPresent && !string.IsNullOrWhiteSpace(JobPacket.SignOnGlassUploadURI) && !IsSignOnGlassCaptured;
        }
    }

    public bool HasLocationEventMessages
    {
        get
        {
            return LocationEventMessages.Any();
        }
    }

    public int MaximumAccountPayments
    {
        get
        {
            return 1;
        }
    }

    public bool IsDiscountOrPromotionPresent
    {
        get
        {
            return JobPacket.IsDiscountOrPromotionPresent;
        }
    }

    public bool IsDriverAddedPromotionPresent
    {
        get
        {
            return !string.IsNullOrWhiteSpace(DriverAddedPromotionCode);
        }
    }

    public string PromotionCode
    {
        get
        {
            // The booking's own promotion code takes precedence. The driver-added code is used
            // only when the booking has none.
            return string.IsNullOrWhiteSpace(JobPacket.BookingPromotion.PromotionCode) ? DriverAddedPromotionCode : JobPacket.BookingPromotion.PromotionCode;
        }
    }

    public bool HasPromotionCode
    {
        get
        {
            return !string.IsNullOrWhiteSpace(PromotionCode);
        }
    }

    public int SecondsToAccept
    {
        get
        {
            // Auto-accept bookings get a fixed 10 seconds. Other bookings use the configured
            // accept time.
            return IsAutoAcceptBooking ? 10 : TaxiTabletUniversal.Core.AppState.ConfigModules.JobAcceptSeconds;
        }
    }

    public bool CanUserModifyPrice
    {
        get
        {
            return POCTemplate.IsAnyUserEditableFieldPresent && (!IsManualRideSharePending);
        }
    }

    public bool CanAddAccount
    {
        get
        {
            // Every condition must hold. No account may already be assigned by the base, no
            // location event messages may be present, no RCCI may be present, the job must not be
            // fully paid, and the per-job account limit must not be reached.
            bool canAdd = HasValidJobNumber
            && FinalizedAccounts.Count < TaxiTabletUniversal.Core.AppState.Jobs.MaximumAccountPaymentsPerJob
            && !IsBaseAssignedAccountNumberPresent
            && !JobPacket.HasLocationEventMessages
            && !IsRcciPresent
            && !IsJobOrManualRideSharePaidInFull;

            // Street hails additionally need the street-hail account setting enabled.
            return IsStreetHail ? canAdd && TaxiTabletUniversal.Core.AppState.ConfigModules.VehicleSettings.MeterSettings.IsStreetHailAccountJobsEnabled : canAdd;
        }
    }

    public bool CanRemoveAccount
    {
        get
        {
            // Driver-added accounts can always be removed while pending. Base-assigned accounts
            // can be removed only if the fleet allows it.
            return IsAccountPending && (IsDriverAddedAccountNumberPresent || (IsBaseAssignedAccountNumberPresent && TaxiTabletUniversal.Core.AppState.CityFleetSettings.AllowDriverRemoveBaseAssignedAccount));
        }
    }

    public bool IsSplitPaymentEnabled
    {
        get
        {
            // Split payment is allowed when no account payment is pending. With an account
            // pending, it is allowed only for a driver-added account when the fleet permits split
            // account payments.
            return !IsAccountPaymentPending || (IsDriverAddedAccountNumberPresent && TaxiTabletUniversal.Core.AppState.CityFleetSettings.AllowSplitAccountPayments);
        }
    }

    public int LastActiveJobIndex
    {
        get
        {
            // walk backwards and find the last non-No-Job leg
            return JobPacket.JobLocations.LastOrDefault(jl => !jl.IsNoJob)?.JobLegIndex ?? -1;
        }
    }

    public string SplitPaymentText
    {
        get
        {
            return string.Join(Environment.NewLine, SplitPayments.Select(x => x.ToString("C", TaxiTabletUniversal.Core.AppState.CurrentCulture)));
        }
    }

    public ReadOnlyCollection<SplitDetails> SuccessivePaymentSplits
    {
        get
        {
            // Leave the first "Split" out because it is always the original amount
            return new ReadOnlyCollection<SplitDetails>(
                SplitPayments
                    .Select(x => new SplitDetails(x.ToCurrencyString()))
                    .Skip(1)
                    .ToArray()
            );
        }
    }

    /// <summary>
    /// Display state from GetState(false), as distinct from the full state persisted by
    /// POCTemplateFullXml.
    /// </summary>
    public string POCTemplateStateXml
    {
        get
        {
            return POCTemplate.GetState(false).ToString(SaveOptions.DisableFormatting) ?? "";
        }
    }

    public bool ContainsBasePrice
    {
        get
        {
            return JobPacket.ContainsBasePrice;
        }
    }

    public bool IsBaseFixedPrice
    {
        get
        {
            return JobPacket.IsBaseFixedPrice;
        }
    }

    public bool IsFixedPriceEditable
    {
        get
        {
            return JobPacket.IsFixedPriceEditable;
        }
    }

    public bool IsPriceInclusiveTollAndLevy
    {
        get
        {
            return JobPacket.IsPriceInclusiveTollAndLevy;
        }
    }

    public bool IsPriceExclusiveTollAndLevy
    {
        get
        {
            return JobPacket.IsPriceExclusiveTollAndLevy;
        }
    }

    public bool IsDriverFixedPrice
    {
        get
        {
            return DriverFixedPrice > 0;
        }
    }

    public bool IsDriverSetFare { get; private set; }

    public bool IsUpfrontDepositPaymentRequest => HasMidTripPayments;

    public bool IsFixedPrice
    {
        get
        {
            return IsBaseFixedPrice || IsDriverFixedPrice;
        }
    }

    /// <summary>
    /// Detects a change to an editable base price. With a base price of 50, flag fall 5 plus fare
    /// 45 gives 50, so this is false. Editing the fare to 50 gives 55, so it becomes true.
    /// </summary>
    public bool IsFixedPriceEdited
    {
        get
        {
            return IsBaseFixedPrice
                && IsFixedPriceEditable
                && HasPOCTemplate
                && FlagFall + Fare != BaseFixedPrice;
        }
    }

    public decimal FixedPrice
    {
        get
        {
            // A driver fixed price overrides the base fixed price. 0 means no fixed price.
            return IsDriverFixedPrice ? DriverFixedPrice : IsBaseFixedPrice ? BaseFixedPrice : 0;
        }
    }

    public decimal Total
    {
        get
        {
            return TotalExTipExCardFee + TipTotal + CardFeeTotal;
        }
    }

    public decimal TotalExCardFee
    {
        get
        {
            return TotalExTipExCardFee + TipTotal;
        }
    }

    public decimal TotalExTipExCardFee
    {
        get
        {
            // Calculated from components. For example, 4 + 20 + 2 + 3 + 0 + 1 - 0 - 5 = 25.
            decimal calculatedTotalExTipExCardFee = FlagFall + Fare + Extras + Toll + Tax + Levies - Discount - Promotion;

            // A "TotalExTip" value in the template overrides the calculation. A mismatch is
            // flagged only once per instance, and the template value is still returned.
            if (POCTemplate.TryGetDecimalCurrencyValue("TotalExTip", out decimal pocTotalExTipExCardFee))
            {
                if (!_IsPocTotalVsActualTotalReported
                    && pocTotalExTipExCardFee != calculatedTotalExTipExCardFee)
                {
                    _IsPocTotalVsActualTotalReported = true;
                }

                return pocTotalExTipExCardFee;
            }

            return calculatedTotalExTipExCardFee;
        }
    }

    public decimal CardFeeTotal
    {
        get
        {
            // Card fees come only from finalized credit card payments.
            return FinalizedCreditCards.Sum(x => x.CardFee);
        }
    }

    public decimal ExtrasChange
    {
        get
        {
            return Money.DecimalFromCents(ExtrasChangeCents, TaxiTabletUniversal.Core.AppState.CurrentCulture);
        }
    }

    public decimal FlagFall
    {
        get
        {
            // Same lookup order as Fare, Extras and Tax: the template's special field, then meter
            // data, then 0.
            return POCTemplate.TryGetSpecialFieldValue("flagfall", out decimal result) ? result : MeterFareData?.FlagFall ?? 0;
        }
    }

    public decimal Fare
    {
        get
        {
            return POCTemplate.TryGetSpecialFieldValue("fare", out decimal result) ? result : MeterFareData?.Fare ?? 0;
        }
    }

    public decimal ActualFare
    {
        get
        {
            if (MeterFareData != null)
            {
                if (MeterFareData.Fare > 0)
                {
                    // Any overpayment is added to the fare. With Fare 20, total 25 and 28 paid,
                    // the result is 23. The branch is chosen on the meter fare, while the value
                    // added to comes from Fare, which reads the template first.
                    return (AmountPaidExTipExCardFee - TotalExTipExCardFee) > 0 ? Fare + (AmountPaidExTipExCardFee - TotalExTipExCardFee) : Fare;
                }
                else
                {
                    // A zero or negative meter fare is returned unchanged. With no meter data the
                    // result is 0.
                    return MeterFareData.Fare;
                }
            }
            return 0;
        }
    }

    public decimal Charges
    {
        get
        {
            return MeterFareData?.Charges ?? 0;
        }
    }

    public decimal Extras
    {
        get
        {
            return POCTemplate.TryGetSpecialFieldValue("extras", out decimal result) ? result : MeterFareData?.Extras ?? 0;
        }
    }

    public decimal Tax
    {
        get
        {
            return POCTemplate.TryGetSpecialFieldValue("tax", out decimal result) ? result : MeterFareData?.Tax ?? 0;
        }
    }

    public decimal Discount
    {
        get
        {
            // Discount and Promotion count only once the meter has started, so they are 0 before
            // then even if the template has values.
            return IsMeterStarted && POCTemplate.TryGetSpecialFieldValue("discount", out decimal result) ? result : 0;
        }
    }

    public decimal Promotion
    {
        get
        {
            return IsMeterStarted && POCTemplate.TryGetSpecialFieldValue("promotion", out decimal result) ? result : 0;
        }
    }

    public decimal Toll
    {
        get
        {
            // The template's toll field wins. Next comes a nonzero AutomatedToll, then the meter's
            // tolls, then 0. Levies follows the same chain.
            return POCTemplate.TryGetSpecialFieldValue("toll", out decimal result) ? result : AutomatedToll != 0 ? AutomatedToll : MeterFareData?.Tolls ?? 0;
        }
    }

    public decimal Levies
    {
        get
        {
            return POCTemplate.TryGetSpecialFieldValue("levy", out decimal result) ? result : AutomatedLevies != 0 ? AutomatedLevies : MeterFareData?.Levies ?? 0;
        }
    }

    public decimal OwnerSurcharge
    {
        get
        {
            // Looked up by field name rather than as a special field.
            return POCTemplate.TryGetValueByName("ownersurcharge", out decimal result) ? result : 0;
        }
    }

    public List<SpecialPaymentDetails> NonCardSpecialPayments
    {
        get
        {
            // Returns a copy, so adding to it does not change SubsidyPayments.
            return new List<SpecialPaymentDetails>(SubsidyPayments);
        }
    }

    public bool HasSpecialPaymentsPending
    {
        get
        {
            // Also true when no subsidy payments exist but AllowPreAccountPayment is set.
            return NonCardSpecialPayments.Any() || AllowPreAccountPayment;
        }
    }

    public List<TaxiTabletUniversal.Core.Entities.SpecialPaymentMethod> AvailableSpecialPaymentMethods
    {
        get
        {
            return TaxiTabletUniversal.Core.AppState.CityFleetSettings.AllowedSpecialPaymentMethods;
        }
    }

    public bool HasAccountNameOrNumber
    {
        get
        {
            return HasAccountName || !string.IsNullOrEmpty(AccountNumber);
        }
    }

    public decimal TipTotal
    {
        get
        {
            // Tips are summed across finalized cards, finalized accounts and cash payments. Total
            // and TotalExCardFee depend on this sum.
            return FinalizedCreditCards.Sum(x => x.AuthorizedTip)
                + FinalizedAccounts.Sum(x => x.AuthorizedTip)
                + CashPayments.Sum(x => x.AuthorizedTip);
        }
    }

    public decimal TotalPaidByCash
    {
        get
        {
            return CashPayments.Sum(x => x.AuthorizedPayment);
        }
    }

    public decimal TotalPaidByAccount
    {
        get
        {
            return FinalizedAccounts.Sum(x => x.AuthorizedPayment);
        }
    }
}
