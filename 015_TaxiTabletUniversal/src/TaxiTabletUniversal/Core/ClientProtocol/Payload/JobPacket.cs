/*
 * Reads and writes a binary job record and exposes its many options as typed properties. The
 * layout is a 2-byte job index and a scaled pickup location, followed by variable-length flag
 * words: rules, job flags and content flags, and later content-B, meter and job-flags-B words. The
 * bits in those words decide which optional fields follow and in what order. Most value setters
 * keep the matching presence bit in step with the value, so the flag words decide what ToStream
 * writes, just as they decide what TryParse reads. TryParse and ToStream must visit fields in
 * exactly the same order. Any exception during parsing is caught, logged with a hex dump of the
 * payload, and returned as false.
 */
using System;
using System.IO;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using System.Linq;
using Newtonsoft.Json;
using System.Collections.Generic;
using TaxiTabletUniversal.Core.ClientProtocol.Dispatch;
using System.Collections.Concurrent;
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
using TaxiTabletUniversal.Core.State;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    /// <summary>
    ///     This packet can be sent from the Taxi Truck back or to the mobile device
    /// </summary>
    public class JobPacket : BaseCompressionPacket, IRequiresAllowUnScaledMIF
    {
        #region Constants
        /// <summary>
        /// Bits of the content-B flag word. It is only on the wire when JobRules has
        /// ContentBFlagPresent. Most bits announce an optional field near the end of the trailing
        /// section. RewardPlotPresent, IsShowRewardPlotOnJobOffer and JobOfferShowPickupLocationMap
        /// are plain switches: TryParse and ToStream read or write no bytes for them.
        /// </summary>
        [Flags]
        public enum ContentBFlagsFields : ulong
        {
            /// <summary>
            /// When set, two null-terminated strings follow: RCCIToken, then RCCISecurityCode.
            /// </summary>
            RCCIFieldsPresent = 0x00000001,
            CreditCardProcessingFeePresent = 0x00000002,
            CreditCardProcessingPercentagePresent = 0x00000004,
            CreditCardProcessingCapPresent = 0x00000008,
            SoftMeterSettingsPresent = 0x00000010,
            RewardPlotPresent = 0x00000020,
            IsShowRewardPlotOnJobOffer = 0x00000040,
            HasCustomerRating = 0x00000080,
            HasLocationEventMessages = 0x00000100,
            OverrideJobAcceptTimePresent = 0x00000200,
            JobOfferShowPickupLocationMap = 0x00000400,
            /// <summary>
            /// When set, two null-terminated strings follow: the external booking reference, then
            /// the route id.
            /// </summary>
            KELAFieldsPresent = 0x00000800,
            /// <summary>
            /// Only takes effect together with SoftMeterSettingsPresent; the extended block is read
            /// and written only when both bits are set.
            /// </summary>
            SoftMeterExtendedSettingsPresent = 0x00001000,
            SignOnGlass = 0x00002000,
            PickupAreaNumber = 0x00004000,
            DebitCardProcessingFeePresent = 0x00008000,
            DebitCardProcessingPercentagePresent = 0x00010000,
            DebitCardProcessingCapPresent = 0x00020000,
            WorkflowTypePresent = 0x00040000,
            DiscountInformationPresent = 0x00080000,
            JobOfferCommentsPresent = 0x00100000,
            JobDescriptorPresent = 0x00200000,
            PinVerificationOptionsPresent = 0x00400000,
            ExtendedConditionsPresent = 0x00800000,
            JobOfferDisplayExtendedConditionsPresent = 0x01000000,
            /// <summary>
            /// Highest bit in use; its 2-byte field is the last thing read and written in the
            /// trailing section.
            /// </summary>
            TariffTypePresent = 0x02000000
        }
        /// <summary>
        /// Bits of the content flag word. Each set bit except TimeBooking and
        /// JobOfferShowConditions-style switches adds a field in the order TryParse reads them. The
        /// bits from FleetSequenceNumber upward are only honoured when LegCount is also set,
        /// because those fields sit inside the trailing section that LegCount gates.
        /// </summary>
        [Flags]
        public enum ContentFlagsFields : ulong
        {
            /// <summary>
            /// Carries no bytes; it is only tested by IsTimeBooking.
            /// </summary>
            TimeBooking = 0x00000001,
            Conditions = 0x00000002,
            AccountName = 0x00000004,
            AccountNumber = 0x00000008,
            OrderNumber = 0x00000010,
            JobNumber = 0x00000020,
            Price = 0x00000040,
            TariffNumber = 0x00000080,
            TariffDetail = 0x00000100,
            AccountPercentage = 0x00000200,
            UserPercentage = 0x00000400,
            MaxAccountCharge = 0x00000800,
            ProductType = 0x00001000,
            ServiceLevel = 0x00002000,
            CustomerStatus = 0x00004000,
            MinutesToPickup = 0x00008000,
            PaymentMethod = 0x00010000,
            /// <summary>
            /// Set by default on every new packet through the _contentFlags initializer; it gates
            /// both the leg count byte and the whole trailing section.
            /// </summary>
            LegCount = 0x00020000,
            FleetSequenceNumber = 0x00040000,
            POCTemplateID = 0x00080000,
            PayBackLevel = 0x00100000,
            NumberOfRingBacks = 0x00200000,
            RejectPenaltyTime = 0x00400000,
            /// <summary>
            /// Tested in TryParse and ToStream through the literal 0x00800000, which equals this
            /// member; the two must change together.
            /// </summary>
            JobOfferStreetNumberHidden = 0x00800000,
            /// <summary>
            /// Tested through the literal 0x01000000 in TryParse and ToStream.
            /// </summary>
            LastDestinationMIF = 0x01000000,
            /// <summary>
            /// Tested through the literal 0x02000000 in TryParse and ToStream.
            /// </summary>
            LastDestinationAreaNumber = 0x02000000,
            JobOfferShowConditions = 0x04000000,
            POCTemplateDefaults = 0x08000000
        }

        /// <summary>
        /// Bits of the job flag word. Most are display switches with no data of their own.
        /// PreferredService, FixedTipPresent, PercentageTipPresent, JobFlagsBPresent and
        /// AbbreviatedJobPacket each add bytes to the trailing section, so they only carry data
        /// when LegCount is set.
        /// </summary>
        [Flags]
        public enum JobFlagsFields : ulong
        {
            JobOfferShowSuburb = 0x00000001,
            JobOfferShowStreetSuburb = 0x00000002,
            JobOfferShowFullPickupAddress = 0x00000004,
            AbbreviatedJobPacket = 0x00000008,
            PreferredDriverJobOffer = 0x00000010,
            AssignedDriver = 0x00000020,
            AssignedCar = 0x00000040,
            ShowDestImmediate = 0x00000080,
            ShowDestAfterMeterOn = 0x00000100,
            FixPrice = 0x00000200,
            PriceRequired = 0x00000400,
            VoucherNumberRequired = 0x00000800,
            JobOfferShowFleetName = 0x00001000,
            JobOfferShowPayBack = 0x00002000,
            JobOfferShowRingBack = 0x00004000,
            JobOfferShowRejectPenalty = 0x00008000,
            JobOfferShowDestSuburb = 0x00010000,
            JobOfferShowCustomerIsContactable = 0x00020000,
            JobOfferShowAreaNumberAndName = 0x00040000,
            OnboardJobCountQualifier = 0x00080000,
            JobOfferShowPickupLocationCompass = 0x00100000,
            JobOfferShowDistanceToPickup = 0x00200000,
            JobOfferShowFixedPrice = 0x00400000,
            /// <summary>
            /// When set, three 4-byte big-endian fee amounts in cents follow, and
            /// IsPreferredTipForbidden may become true.
            /// </summary>
            PreferredService = 0x00800000,
            FixedTipPresent = 0x01000000,
            PercentageTipPresent = 0x02000000,
            JobOfferDisplayTip = 0x04000000,
            /// <summary>
            /// Announces the job-flags-B word; every getter of a JobFlagsB bit is ANDed with this
            /// bit, so stale B bits read as false once it is cleared.
            /// </summary>
            JobFlagsBPresent = 0x08000000
        }

        /// <summary>
        /// Bits of the secondary job flag word. It is only parsed and written when JobFlags has
        /// JobFlagsBPresent. None of these bits add data of their own.
        /// </summary>
        [Flags]
        public enum JobFlagsBFields : ulong
        {
            ForceSoftmeterUse = 0x00000001,
            ConfirmSoftmeterStart = 0x00000002,
            AllowSoftmeterBeforeArrive = 0x00000004,
            JobOfferShowPickupTime = 0x00000008,
            StartSoftmeterWithoutCharge = 0x00000010,
            IsFixedPriceEditable = 0x00000020,
            NoShowChargeMeteredFare = 0x00000040,
            ChainedBooking = 0x00000080,
            HideSoftmeterFareDisplay = 0x00000100,
            LocationReporting = 0x00000200,
            PriceInclusiveTollAndLevy = 0x00000400,
            PriceExclusiveTollAndLevy = 0x00000800
        }
        /// <summary>
        /// Bits of the job rules word. The Disable* bits are negative switches that the
        /// Is...Allowed properties invert. ContentBFlagPresent and MeterFlagPresent decide whether
        /// the content-B and meter flag words appear in the trailing section.
        /// </summary>
        [Flags]
        public enum JobRulesFields : ulong
        {
            DisablePlotOnAccept = 0x00000001,
            DisableCoverOnAccept = 0x00000002,
            DisablePlotOnPickup = 0x00000004,
            DisableCoverOnPickup = 0x00000008,
            EnableDetailedTracking = 0x00000010,
            DisablePlotOnReject = 0x00000020,
            IgnoreSuitability = 0x00000040,
            ZTR = 0x00000080,
            RetransmitOnTxFailure = 0x00000100,
            /// <summary>
            /// ToStream recomputes this bit from ContentBFlags before writing, so a value assigned
            /// through JobRules does not survive serialization.
            /// </summary>
            ContentBFlagPresent = 0x00000200,
            MeterFlagPresent = 0x00000400,
            EnableAppEnRouteTrackingOnJob = 0x00000800,
            AutoAcceptBooking = 0x00001000,
            AutoNavigateAfterMeterOn = 0x00002000,
        }

        /// <summary>
        /// Read as one byte. TryParse stores it only if Enum.IsDefined accepts it, so a byte other
        /// than 0, 1 or 2 leaves the previous option in place.
        /// </summary>
        public enum PinVerificationOption
        {
            None = 0,
            BeforeMeterOn = 1,
            BeforePaymentAuthorization = 2
        }
        
        /// <summary>
        /// Bits of the meter flag word. TryParse reads it only under
        /// JobRulesFields.MeterFlagPresent and zeroes it otherwise; the word carries no further
        /// data.
        /// </summary>
        [Flags]
        public enum MeterFlagsFields : ulong
        {
            LuxurySurchargePresent = 0x00000001,
            HovSurchargePresent = 0x00000002,
            WatSurchargePresent = 0x00000004,
            NoLevyCharge = 0x00000008,
        }

        /// <summary>
        /// Sent as one byte that TryParse casts straight to this enum. A byte with no matching
        /// member equals none of the Is...Booking checks and falls into the default branch of
        /// SupportsAccessLocations.
        /// </summary>
        public enum WorkflowType
        {
            Standard,
            GIRO,
            KELA,
            Mobility,
            TAXA435
        }
        #endregion

        #region Property Accessors
        /// <summary>
        /// Read-only inversion of DisableCoverOnAccept: true while that bit is clear. To change it,
        /// assign JobRules.
        /// </summary>
        public bool IsCoverAllowedBeforePickup
        {
            get { return (_jobRules & JobRulesFields.DisableCoverOnAccept) == 0; }
        }
        /// <summary>
        /// Inverted mapping: true when DisableCoverOnPickup is clear.
        /// </summary>
        public bool IsCoverAllowedAfterPickup
        {
            get { return (_jobRules & JobRulesFields.DisableCoverOnPickup) == 0; }
            // Assigning true clears the disable bit and false sets it, so callers think in terms
            // of permission while the wire carries the prohibition.
            set
            {
                if (value)
                {
                    _jobRules &= ~JobRulesFields.DisableCoverOnPickup;
                }
                else
                {
                    _jobRules |= JobRulesFields.DisableCoverOnPickup;
                }
            }
        }
        /// <summary>
        /// Read-only inversion of DisablePlotOnAccept: true while that bit is clear.
        /// </summary>
        public bool IsPlotAllowedBeforePickup
        {
            get { return (_jobRules & JobRulesFields.DisablePlotOnAccept) == 0; }
        }
        /// <summary>
        /// Inverted mapping of DisablePlotOnPickup: true when the bit is clear.
        /// </summary>
        public bool IsPlotAllowedAfterPickup
        {
            get { return (_jobRules & JobRulesFields.DisablePlotOnPickup) == 0; }
            // Writing true removes the disable bit and false adds it. This is the same pattern as
            // IsCoverAllowedAfterPickup.
            set
            {
                if (value)
                {
                    _jobRules &= ~JobRulesFields.DisablePlotOnPickup;
                }
                else
                {
                    _jobRules |= JobRulesFields.DisablePlotOnPickup;
                }
            }
        }
        /// <summary>
        /// Unlike the neighbouring plot properties, this one is not inverted: it is true when
        /// DisablePlotOnReject is set.
        /// </summary>
        public bool IsDeplotOnReject
        {
            get { return (_jobRules & JobRulesFields.DisablePlotOnReject) == JobRulesFields.DisablePlotOnReject; }
        }
        public bool IsDetailedTrackingEnabled
        {
            // True only when EnableDetailedTracking is set; a packet without a rules word (all
            // zero) reports false.
            get { return (_jobRules & JobRulesFields.EnableDetailedTracking) == JobRulesFields.EnableDetailedTracking; }
        }
        public bool IsIgnoreSuitability
        {
            get { return ((_jobRules & JobRulesFields.IgnoreSuitability) != 0); }
        }
        /// <summary>
        /// True when the ZTR rule bit is set.
        /// </summary>
        public bool IsZeroTimeOnReject
        {
            get { return ((_jobRules & JobRulesFields.ZTR) != 0); }
        }
        /// <summary>
        /// Read-write view of RetransmitOnTxFailure. It is not inverted: true sets the bit.
        /// </summary>
        public bool IsRetransmitOnTxFailure
        {
            get { return ((_jobRules & JobRulesFields.RetransmitOnTxFailure) != 0); }
            set
            {
                if (value)
                {
                    _jobRules |= JobRulesFields.RetransmitOnTxFailure;
                }
                else
                {
                    _jobRules &= ~JobRulesFields.RetransmitOnTxFailure;
                }
            }
        }
        /// <summary>
        /// True when EnableAppEnRouteTrackingOnJob is set in the rules word.
        /// </summary>
        public bool IsAppEnRouteTrackingEnabled
        {
            get { return ((_jobRules & JobRulesFields.EnableAppEnRouteTrackingOnJob) != 0); }
        }
        public bool IsAutoAcceptBooking
        {
            get { return ((_jobRules & JobRulesFields.AutoAcceptBooking) != 0); }
        }
        public bool IsAutoNavigateAfterMeterOn
        {
            get { return ((_jobRules & JobRulesFields.AutoNavigateAfterMeterOn) != 0); }
        }
        /// <summary>
        /// Read-write view of the AssignedDriver job flag. ToStream writes _jobFlags whole, so this
        /// setter directly changes the outgoing bytes.
        /// </summary>
        public bool IsAssignedDriver
        {
            get { return ((_jobFlags & JobFlagsFields.AssignedDriver) != 0); }
            set
            {
                if (value)
                {
                    _jobFlags |= JobFlagsFields.AssignedDriver;
                }
                else
                {
                    _jobFlags &= ~JobFlagsFields.AssignedDriver;
                }
            }
        }
        /// <summary>
        /// Read-write view of the AssignedCar job flag. It works the same way as IsAssignedDriver.
        /// </summary>
        public bool IsAssignedCar
        {
            get { return ((_jobFlags & JobFlagsFields.AssignedCar) != 0); }
            set
            {
                if (value)
                {
                    _jobFlags |= JobFlagsFields.AssignedCar;
                }
                else
                {
                    _jobFlags &= ~JobFlagsFields.AssignedCar;
                }
            }
        }
        /// <summary>
        /// ShowDestImmediate and ShowDestAfterMeterOn are separate bits; nothing here keeps them
        /// from being set together.
        /// </summary>
        public bool IsShowDestinationImmediately
        {
            get { return ((_jobFlags & JobFlagsFields.ShowDestImmediate) != 0); }
            set
            {
                if (value)
                {
                    _jobFlags |= JobFlagsFields.ShowDestImmediate;
                }
                else
                {
                    _jobFlags &= ~JobFlagsFields.ShowDestImmediate;
                }
            }
        }
        public bool IsShowDestinationAfterMeterOn
        {
            get { return ((_jobFlags & JobFlagsFields.ShowDestAfterMeterOn) != 0); }
            set
            {
                if (value)
                {
                    _jobFlags |= JobFlagsFields.ShowDestAfterMeterOn;
                }
                else
                {
                    _jobFlags &= ~JobFlagsFields.ShowDestAfterMeterOn;
                }
            }
        }
        public bool IsJobOfferShowSuburb
        {
            get { return ((_jobFlags & JobFlagsFields.JobOfferShowSuburb) != 0); }
            set
            {
                if (value)
                {
                    _jobFlags |= JobFlagsFields.JobOfferShowSuburb;
                }
                else
                {
                    _jobFlags &= ~JobFlagsFields.JobOfferShowSuburb;
                }
            }
        }
        public bool IsJobOfferShowFullPickupAddress
        {
            get { return ((_jobFlags & JobFlagsFields.JobOfferShowFullPickupAddress) != 0); }
            set
            {
                if (value)
                {
                    _jobFlags |= JobFlagsFields.JobOfferShowFullPickupAddress;
                }
                else
                {
                    _jobFlags &= ~JobFlagsFields.JobOfferShowFullPickupAddress;
                }
            }
        }
        /// <summary>
        /// Setting true makes ToStream append AbbreviatedJobGUID as a null-terminated string, and
        /// TryParse expects that string when the bit arrives. Both only happen when LegCount is
        /// set.
        /// </summary>
        public bool IsAbbreviatedJobPacket
        {
            get { return ((_jobFlags & JobFlagsFields.AbbreviatedJobPacket) != 0); }
            set
            {
                if (value)
                {
                    _jobFlags |= JobFlagsFields.AbbreviatedJobPacket;
                }
                else
                {
                    _jobFlags &= ~JobFlagsFields.AbbreviatedJobPacket;
                }
            }
        }
        public bool IsJobOfferShowStreetSuburb
        {
            get { return ((_jobFlags & JobFlagsFields.JobOfferShowStreetSuburb) != 0); }
            set
            {
                if (value)
                {
                    _jobFlags |= JobFlagsFields.JobOfferShowStreetSuburb;
                }
                else
                {
                    _jobFlags &= ~JobFlagsFields.JobOfferShowStreetSuburb;
                }
            }
        }
        /// <summary>
        /// A pure switch in the content word; no bytes accompany it.
        /// </summary>
        public bool IsTimeBooking
        {
            get { return ((_contentFlags & ContentFlagsFields.TimeBooking) == ContentFlagsFields.TimeBooking); }
        }
        /// <summary>
        /// When true, the trailing section carries HiddenStreetNumberForJobOffer as a
        /// null-terminated string.
        /// </summary>
        public bool IsJobOfferStreetNumberHidden { get { return ((_contentFlags & ContentFlagsFields.JobOfferStreetNumberHidden) != 0); } }
        /// <summary>
        /// Reflects only the JobNumber bit. If the parsed text was not numeric, this can be true
        /// while JobNumber is 0.
        /// </summary>
        public bool HasJobNumber { get { return ((_contentFlags & ContentFlagsFields.JobNumber) == ContentFlagsFields.JobNumber); } }
        /// <summary>
        /// Only tests the bit; LastDestinationMIF may still hold its default value, because its
        /// setter sets this bit unconditionally.
        /// </summary>
        public bool HasLastDestinationMIF { get { return ((_contentFlags & ContentFlagsFields.LastDestinationMIF) == ContentFlagsFields.LastDestinationMIF); } }
        public bool IsJobOfferShowAreaNumberAndName
        {
            get { return ((_jobFlags & JobFlagsFields.JobOfferShowAreaNumberAndName) != 0); }
            set
            {
                if (value)
                {
                    _jobFlags |= JobFlagsFields.JobOfferShowAreaNumberAndName;
                }
                else
                {
                    _jobFlags &= ~JobFlagsFields.JobOfferShowAreaNumberAndName;
                }
            }
        }
        public bool IsJobOfferShowPickupLocationCompass
        {
            get { return ((_jobFlags & JobFlagsFields.JobOfferShowPickupLocationCompass) != 0); }
            set
            {
                if (value)
                {
                    _jobFlags |= JobFlagsFields.JobOfferShowPickupLocationCompass;
                }
                else
                {
                    _jobFlags &= ~JobFlagsFields.JobOfferShowPickupLocationCompass;
                }
            }
        }
        public bool IsJobOfferShowDistanceToPickup
        {
            get { return ((_jobFlags & JobFlagsFields.JobOfferShowDistanceToPickup) != 0); }
            set
            {
                if (value)
                {
                    _jobFlags |= JobFlagsFields.JobOfferShowDistanceToPickup;
                }
                else
                {
                    _jobFlags &= ~JobFlagsFields.JobOfferShowDistanceToPickup;
                }
            }
        }
        public bool IsJobOfferShowRejectPenalty
        {
            get { return ((_jobFlags & JobFlagsFields.JobOfferShowRejectPenalty) != 0); }
            set
            {
                if (value)
                {
                    _jobFlags |= JobFlagsFields.JobOfferShowRejectPenalty;
                }
                else
                {
                    _jobFlags &= ~JobFlagsFields.JobOfferShowRejectPenalty;
                }
            }
        }
        public bool IsJobOfferShowDestinationSuburb
        {
            get { return ((_jobFlags & JobFlagsFields.JobOfferShowDestSuburb) != 0); }
            set
            {
                if (value)
                {
                    _jobFlags |= JobFlagsFields.JobOfferShowDestSuburb;
                }
                else
                {
                    _jobFlags &= ~JobFlagsFields.JobOfferShowDestSuburb;
                }
            }
        }
        public bool IsJobOfferShowFixedPrice
        {
            get { return ((_jobFlags & JobFlagsFields.JobOfferShowFixedPrice) != 0); }
            set
            {
                if (value)
                {
                    _jobFlags |= JobFlagsFields.JobOfferShowFixedPrice;
                }
                else
                {
                    _jobFlags &= ~JobFlagsFields.JobOfferShowFixedPrice;
                }
            }
        }
        /// <summary>
        /// Maps to the OnboardJobCountQualifier bit despite the different name.
        /// </summary>
        public bool IncludeInOnboardJobCount
        {
            get { return ((_jobFlags & JobFlagsFields.OnboardJobCountQualifier) != 0); }
            set
            {
                if (value)
                {
                    _jobFlags |= JobFlagsFields.OnboardJobCountQualifier;
                }
                else
                {
                    _jobFlags &= ~JobFlagsFields.OnboardJobCountQualifier;
                }
            }
        }
        public bool IsJobOfferShowCustomerIsContactable
        {
            get { return ((_jobFlags & JobFlagsFields.JobOfferShowCustomerIsContactable) != 0); }
            set
            {
                if (value)
                {
                    _jobFlags |= JobFlagsFields.JobOfferShowCustomerIsContactable;
                }
                else
                {
                    _jobFlags &= ~JobFlagsFields.JobOfferShowCustomerIsContactable;
                }
            }
        }
        /// <summary>
        /// Read-only; change it through JobFlags.
        /// </summary>
        public bool IsJobOfferShowFleetName
        {
            get { return ((_jobFlags & JobFlagsFields.JobOfferShowFleetName) != 0); }
        }
        /// <summary>
        /// Each job-flags-B getter first requires HasJobFlagsB, so a B word left over from a prior
        /// parse cannot leak through after JobFlagsBPresent is cleared.
        /// </summary>
        public bool ForceSoftmeterUse { get { return HasJobFlagsB && ((_jobFlagsB & JobFlagsBFields.ForceSoftmeterUse) == JobFlagsBFields.ForceSoftmeterUse); } }
        public bool ConfirmSoftmeterStart { get { return HasJobFlagsB && ((_jobFlagsB & JobFlagsBFields.ConfirmSoftmeterStart) == JobFlagsBFields.ConfirmSoftmeterStart); } }
        public bool AllowStartSoftmeterBeforeArrive { get { return HasJobFlagsB && ((_jobFlagsB & JobFlagsBFields.AllowSoftmeterBeforeArrive) == JobFlagsBFields.AllowSoftmeterBeforeArrive); } }
        public bool IsJobOfferShowPickupTime { get { return HasJobFlagsB && ((_jobFlagsB & JobFlagsBFields.JobOfferShowPickupTime) == JobFlagsBFields.JobOfferShowPickupTime); } }
        public bool StartSoftmeterWithoutCharge { get { return HasJobFlagsB && ((_jobFlagsB & JobFlagsBFields.StartSoftmeterWithoutCharge) == JobFlagsBFields.StartSoftmeterWithoutCharge); } }
        public bool IsFixedPriceEditable { get { return HasJobFlagsB && ((_jobFlagsB & JobFlagsBFields.IsFixedPriceEditable) == JobFlagsBFields.IsFixedPriceEditable); } }
        public bool IsNoShowChargeMeteredFare { get { return HasJobFlagsB && ((_jobFlagsB & JobFlagsBFields.NoShowChargeMeteredFare) == JobFlagsBFields.NoShowChargeMeteredFare); } }
        public bool IsHideSoftmeterFareDisplay { get { return HasJobFlagsB && ((_jobFlagsB & JobFlagsBFields.HideSoftmeterFareDisplay) == JobFlagsBFields.HideSoftmeterFareDisplay); } }
        /// <summary>
        /// Uses != 0, which for a single-bit mask is the same test as the equality form on the
        /// lines above.
        /// </summary>
        public bool IsRequireLocationReporting { get { return HasJobFlagsB && ((_jobFlagsB & JobFlagsBFields.LocationReporting) != 0); } }
        public bool IsPriceInclusiveTollAndLevy { get { return HasJobFlagsB && ((_jobFlagsB & JobFlagsBFields.PriceInclusiveTollAndLevy) != 0); } }
        public bool IsPriceExclusiveTollAndLevy { get { return HasJobFlagsB && ((_jobFlagsB & JobFlagsBFields.PriceExclusiveTollAndLevy) != 0); } }
        /// <summary>
        /// Requires the Price content bit as well as FixPrice, so a FixPrice bit without a price
        /// reads as false.
        /// </summary>
        public bool IsBaseFixedPrice { get { return ContainsBasePrice && ((_jobFlags & JobFlagsFields.FixPrice) != 0); } }
        /// <summary>
        /// Setting true makes ToStream write RCCIToken and RCCISecurityCode. Because ContentBFlags
        /// is then non-zero, ToStream also sets ContentBFlagPresent in the rules word.
        /// </summary>
        public bool IsRcciPresent
        {
            get { return (ContentBFlags & ContentBFlagsFields.RCCIFieldsPresent) != 0; }
            set
            {
                if (value)
                    ContentBFlags |= ContentBFlagsFields.RCCIFieldsPresent;
                else
                    ContentBFlags &= ~ContentBFlagsFields.RCCIFieldsPresent;
            }
        }
        /// <summary>
        /// Toggles only the bit. Setting it without CreditCardProcessingFeeCents writes whatever
        /// the cents field holds, zero on a new packet. The CreditCardProcessingFeeCents setter
        /// keeps the bit and the value together.
        /// </summary>
        public bool IsCreditCardProcessingFeePresent
        {
            get { return (ContentBFlags & ContentBFlagsFields.CreditCardProcessingFeePresent) != 0; }
            set
            {
                if (value)
                    ContentBFlags |= ContentBFlagsFields.CreditCardProcessingFeePresent;
                else
                    ContentBFlags &= ~ContentBFlagsFields.CreditCardProcessingFeePresent;
            }
        }
        /// <summary>
        /// Bit only. The value written is _CreditCardProcessingPercentage as a 2-byte field; the
        /// CreditCardProcessingRatio setter updates both.
        /// </summary>
        public bool IsCreditCardProcessingPercentagePresent
        {
            get { return (ContentBFlags & ContentBFlagsFields.CreditCardProcessingPercentagePresent) != 0; }
            set
            {
                if (value)
                    ContentBFlags |= ContentBFlagsFields.CreditCardProcessingPercentagePresent;
                else
                    ContentBFlags &= ~ContentBFlagsFields.CreditCardProcessingPercentagePresent;
            }
        }
        /// <summary>
        /// Bit only. The CreditCardProcessingCapCents setter sets it together with the 4-byte cap.
        /// </summary>
        public bool IsCreditCardProcessingCapPresent
        {
            get { return (ContentBFlags & ContentBFlagsFields.CreditCardProcessingCapPresent) != 0; }
            set
            {
                if (value)
                    ContentBFlags |= ContentBFlagsFields.CreditCardProcessingCapPresent;
                else
                    ContentBFlags &= ~ContentBFlagsFields.CreditCardProcessingCapPresent;
            }
        }
        /// <summary>
        /// A switch with no data; read-only, so it can only come from a parsed content-B word.
        /// </summary>
        public bool IsJobOfferShowRewardPlot
        {
            get { return (ContentBFlags & ContentBFlagsFields.IsShowRewardPlotOnJobOffer) != 0; }
        }
        /// <summary>
        /// A switch with no data of its own; nothing in TryParse or ToStream reads extra bytes for
        /// it.
        /// </summary>
        public bool IsRewardPlotPresent
        {
            get { return (ContentBFlags & ContentBFlagsFields.RewardPlotPresent) != 0; }
        }
        public bool IsJobOfferShowPayBack
        {
            get { return ((_jobFlags & JobFlagsFields.JobOfferShowPayBack) != 0); }
        }
        public bool IsJobOfferShowRingBack
        {
            get { return ((_jobFlags & JobFlagsFields.JobOfferShowRingBack) != 0); }
        }
        /// <summary>
        /// When set, the trailing section carries CustomerRating as one byte and then
        /// NumberOfReviews through ReadBigEndian/WriteBigEndian.
        /// </summary>
        public bool HasCustomerRating
        {
            get { return (ContentBFlags & ContentBFlagsFields.HasCustomerRating) != 0; }
            set
            {
                if (value)
                    ContentBFlags |= ContentBFlagsFields.HasCustomerRating;
                else
                    ContentBFlags &= ~ContentBFlagsFields.HasCustomerRating;
            }
        }
        /// <summary>
        /// When set, one byte follows for LocationEventsMessageListID. In the Standard workflow
        /// this bit also decides SupportsAccessLocations.
        /// </summary>
        public bool HasLocationEventMessages
        {
            get { return (ContentBFlags & ContentBFlagsFields.HasLocationEventMessages) != 0; }
            set
            {
                if (value)
                    ContentBFlags |= ContentBFlagsFields.HasLocationEventMessages;
                else
                    ContentBFlags &= ~ContentBFlagsFields.HasLocationEventMessages;
            }
        }
        /// <summary>
        /// When set, one byte is reserved. TryParse skips it and ToStream writes 0x00, so the
        /// following fields keep their offsets.
        /// </summary>
        public bool HasOverrideJobAcceptTimePresent
        {
            get { return (ContentBFlags & ContentBFlagsFields.OverrideJobAcceptTimePresent) != 0; }
            set
            {
                if (value)
                    ContentBFlags |= ContentBFlagsFields.OverrideJobAcceptTimePresent;
                else
                    ContentBFlags &= ~ContentBFlagsFields.OverrideJobAcceptTimePresent;
            }
        }

        /// <summary>
        /// A pure display switch; no bytes follow it.
        /// </summary>
        public bool IsJobOfferShowPickupLocationMap
        {
            get { return (ContentBFlags & ContentBFlagsFields.JobOfferShowPickupLocationMap) != 0; }
            set
            {
                if (value)
                    ContentBFlags |= ContentBFlagsFields.JobOfferShowPickupLocationMap;
                else
                    ContentBFlags &= ~ContentBFlagsFields.JobOfferShowPickupLocationMap;
            }
        }

        /// <summary>
        /// Setting it without assigning KELAExternalBookingReference and KELARouteId writes two
        /// empty strings, because both properties default to string.Empty.
        /// </summary>
        public bool HasKELAFields
        {
            get { return (ContentBFlags & ContentBFlagsFields.KELAFieldsPresent) != 0; }
            set
            {
                if (value)
                    ContentBFlags |= ContentBFlagsFields.KELAFieldsPresent;
                else
                    ContentBFlags &= ~ContentBFlagsFields.KELAFieldsPresent;
            }
        }

        /// <summary>
        /// Has no effect on the wire unless IsSoftMeterConfigPresent is also true; TryParse and
        /// ToStream both test the pair.
        /// </summary>
        public bool IsSoftMeterExtendedConfigPresent
        {
            get { return (ContentBFlags & ContentBFlagsFields.SoftMeterExtendedSettingsPresent) != 0; }
            set
            {
                if (value)
                    ContentBFlags |= ContentBFlagsFields.SoftMeterExtendedSettingsPresent;
                else
                    ContentBFlags &= ~ContentBFlagsFields.SoftMeterExtendedSettingsPresent;
            }
        }

        /// <summary>
        /// When set, SignOnGlassUploadURI travels as a null-terminated string.
        /// </summary>
        public bool IsSignOnGlassPresent
        {
            get { return (ContentBFlags & ContentBFlagsFields.SignOnGlass) != 0; }
            set
            {
                if (value)
                    ContentBFlags |= ContentBFlagsFields.SignOnGlass;
                else
                    ContentBFlags &= ~ContentBFlagsFields.SignOnGlass;
            }
        }

        /// <summary>
        /// When set, PickupAreaNumber travels through ReadBigEndian/WriteBigEndian as a ushort.
        /// </summary>
        public bool IsPickupAreaNumberPresent
        {
            get { return (ContentBFlags & ContentBFlagsFields.PickupAreaNumber) != 0; }
            set
            {
                if (value)
                    ContentBFlags |= ContentBFlagsFields.PickupAreaNumber;
                else
                    ContentBFlags &= ~ContentBFlagsFields.PickupAreaNumber;
            }
        }

        /// <summary>
        /// Bit only; the DebitCardProcessingFeeCents setter keeps it in step with the value.
        /// </summary>
        public bool IsDebitCardProcessingFeePresent
        {
            get { return (ContentBFlags & ContentBFlagsFields.DebitCardProcessingFeePresent) != 0; }
            set
            {
                if (value)
                    ContentBFlags |= ContentBFlagsFields.DebitCardProcessingFeePresent;
                else
                    ContentBFlags &= ~ContentBFlagsFields.DebitCardProcessingFeePresent;
            }
        }

        /// <summary>
        /// Bit only; the DebitCardProcessingRatio setter keeps it in step with the stored
        /// hundredths of a percent.
        /// </summary>
        public bool IsDebitCardProcessingPercentagePresent
        {
            get { return (ContentBFlags & ContentBFlagsFields.DebitCardProcessingPercentagePresent) != 0; }
            set
            {
                if (value)
                    ContentBFlags |= ContentBFlagsFields.DebitCardProcessingPercentagePresent;
                else
                    ContentBFlags &= ~ContentBFlagsFields.DebitCardProcessingPercentagePresent;
            }
        }

        /// <summary>
        /// Bit only; the DebitCardProcessingCapCents setter keeps it in step with the value.
        /// </summary>
        public bool IsDebitCardProcessingCapPresent
        {
            get { return (ContentBFlags & ContentBFlagsFields.DebitCardProcessingCapPresent) != 0; }
            set
            {
                if (value)
                    ContentBFlags |= ContentBFlagsFields.DebitCardProcessingCapPresent;
                else
                    ContentBFlags &= ~ContentBFlagsFields.DebitCardProcessingCapPresent;
            }
        }

        /// <summary>
        /// When set, the workflow type travels as one byte. Without it, _WorkflowType keeps its
        /// value, Standard on a new packet.
        /// </summary>
        public bool IsWorkflowTypePresent
        {
            get { return (ContentBFlags & ContentBFlagsFields.WorkflowTypePresent) != 0; }
            set
            {
                if (value)
                    ContentBFlags |= ContentBFlagsFields.WorkflowTypePresent;
                else
                    ContentBFlags &= ~ContentBFlagsFields.WorkflowTypePresent;
            }
        }

        /// <summary>
        /// When set, the trailing section carries the whole BookingPromotion block: two texts, two
        /// percentage/value/maximum triples and the code. ClearBookingPromotion clears it.
        /// </summary>
        public bool IsDiscountOrPromotionPresent
        {
            get { return (ContentBFlags & ContentBFlagsFields.DiscountInformationPresent) != 0; }
            set
            {
                if (value)
                    ContentBFlags |= ContentBFlagsFields.DiscountInformationPresent;
                else
                    ContentBFlags &= ~ContentBFlagsFields.DiscountInformationPresent;
            }
        }

        /// <summary>
        /// When set, JobOfferComments travels as a null-terminated string.
        /// </summary>
        public bool IsJobOfferCommentsPresent
        {
            get { return (ContentBFlags & ContentBFlagsFields.JobOfferCommentsPresent) != 0; }
            set
            {
                if (value)
                    ContentBFlags |= ContentBFlagsFields.JobOfferCommentsPresent;
                else
                    ContentBFlags &= ~ContentBFlagsFields.JobOfferCommentsPresent;
            }
        }

        /// <summary>
        /// When set, JobDescriptor travels as a null-terminated string.
        /// </summary>
        public bool IsJobDescriptorPresent
        {
            get { return (ContentBFlags & ContentBFlagsFields.JobDescriptorPresent) != 0; }
            set
            {
                if (value)
                    ContentBFlags |= ContentBFlagsFields.JobDescriptorPresent;
                else
                    ContentBFlags &= ~ContentBFlagsFields.JobDescriptorPresent;
            }
        }

        /// <summary>
        /// When set, one option byte and the VerificationCode string follow.
        /// </summary>
        public bool IsPinVerificationOptionsPresent
        {
            get { return (ContentBFlags & ContentBFlagsFields.PinVerificationOptionsPresent) != 0; }
            set
            {
                if (value)
                    ContentBFlags |= ContentBFlagsFields.PinVerificationOptionsPresent;
                else
                    ContentBFlags &= ~ContentBFlagsFields.PinVerificationOptionsPresent;
            }
        }

        /// <summary>
        /// When set, the extended part of JobConditions travels as a null-terminated string after
        /// the job descriptor fields.
        /// </summary>
        public bool IsExtendedConditionsPresent
        {
            get { return (ContentBFlags & ContentBFlagsFields.ExtendedConditionsPresent) != 0; }
            set
            {
                if (value)
                    ContentBFlags |= ContentBFlagsFields.ExtendedConditionsPresent;
                else
                    ContentBFlags &= ~ContentBFlagsFields.ExtendedConditionsPresent;
            }
        }

        /// <summary>
        /// When set, the extended part of JobOfferDisplayedConditions travels as a null-terminated
        /// string.
        /// </summary>
        public bool IsJobOfferDisplayExtendedConditionsPresent
        {
            get { return (ContentBFlags & ContentBFlagsFields.JobOfferDisplayExtendedConditionsPresent) != 0; }
            set
            {
                if (value)
                    ContentBFlags |= ContentBFlagsFields.JobOfferDisplayExtendedConditionsPresent;
                else
                    ContentBFlags &= ~ContentBFlagsFields.JobOfferDisplayExtendedConditionsPresent;
            }
        }

        #region TariffType
        /// <summary>
        /// When set, TariffType travels as a 2-byte big-endian value, the last field of the
        /// trailing section.
        /// </summary>
        public bool IsTariffTypePresent
        {
            get { return (ContentBFlags & ContentBFlagsFields.TariffTypePresent) != 0; }
            set
            {
                if (value)
                    ContentBFlags |= ContentBFlagsFields.TariffTypePresent;
                else
                    ContentBFlags &= ~ContentBFlagsFields.TariffTypePresent;
            }
        }
        #endregion

        /// <summary>
        /// Like the three properties below, compares the parsed or default workflow; no flag is
        /// consulted.
        /// </summary>
        public bool IsGIROBooking => _WorkflowType == WorkflowType.GIRO;

        public bool IsKELABooking => _WorkflowType == WorkflowType.KELA;

        /// <summary>
        /// Compares against WorkflowType.Mobility.
        /// </summary>
        public bool IsBELBENIABooking => _WorkflowType == WorkflowType.Mobility;

        public bool IsTAXA435Booking => _WorkflowType == WorkflowType.TAXA435;

        /// <summary>
        /// Chooses per workflow. Standard defers to the location-event bit; GIRO, Mobility and
        /// TAXA435 always allow it; KELA never does.
        /// </summary>
        public bool SupportsAccessLocations
        {
            get
            {
                switch (_WorkflowType)
                {
                    case WorkflowType.Standard:
                        // For a Standard job the answer comes from the content-B bit
                        // HasLocationEventMessages.
                        return HasLocationEventMessages;
                    case WorkflowType.GIRO:
                        return true;
                    case WorkflowType.KELA:
                        return false;
                    case WorkflowType.Mobility:
                        return true;
                    case WorkflowType.TAXA435:
                        return true;
                    default:
                        // Reached by a workflow byte that no enum member matches.
                        return false;
                }
            }
        }

        /// <summary>
        /// True only for option 1. The default None, or an undefined byte that was rejected, gives
        /// false.
        /// </summary>
        public bool VerifyPinBeforeMeterOn => _PinVerificationOption == PinVerificationOption.BeforeMeterOn;

        public bool VerifyPinBeforePaymentAuthorization => _PinVerificationOption == PinVerificationOption.BeforePaymentAuthorization;

        /// <summary>
        /// Joins the condition descriptions with " / ". A "none" entry, in any letter case, is
        /// replaced by the localized No_Job_Conditions text. For example, descriptions
        /// ["Wheelchair", "Pet"] give "Wheelchair / Pet".
        /// </summary>
        public string JobConditionsText => string.Join(" / ", JobConditions.GetDescriptions(false).Select(x => "none".Equals(x, StringComparison.OrdinalIgnoreCase) ? AppState.Language.No_Job_Conditions : x));

        /// <summary>
        /// True whenever JobConditionsText has non-blank content. That includes the case where a
        /// "none" entry was swapped for a non-blank No_Job_Conditions text.
        /// </summary>
        public bool HasJobConditions => !string.IsNullOrWhiteSpace(JobConditionsText);

        /// <summary>
        /// Raw access to the rules word. Assigning it replaces every rule bit at once, yet ToStream
        /// still overrides ContentBFlagPresent from ContentBFlags.
        /// </summary>
        public JobRulesFields JobRules { get { return _jobRules; } set { _jobRules = value; } }
        public ContentFlagsFields ContentFlags { get { return _contentFlags; } set { _contentFlags = value; } }

        /// <summary>
        /// Sent as the first two bytes, big-endian. TryParseJobIndex reads it by running a full
        /// parse.
        /// </summary>
        public ushort JobIndex { get; set; }

        /// <summary>
        /// The setter is private and sets the AccountName bit only for non-blank text; TryParse
        /// writes the backing field directly and keeps the wire bit.
        /// </summary>
        public string AccountName
        {
            get { return _accountName; }
            private set
            {
                _accountName = value;
                if (!string.IsNullOrWhiteSpace(_accountName))
                    _contentFlags |= ContentFlagsFields.AccountName;
                else
                    _contentFlags &= ~ContentFlagsFields.AccountName;
            }
        }

        /// <summary>
        /// Non-blank text sets the AccountNumber bit; empty or whitespace clears it, so ToStream
        /// omits the field.
        /// </summary>
        public string AccountNumber
        {
            get { return _accountNumber; }
            set
            {
                _accountNumber = value;
                if (!string.IsNullOrWhiteSpace(_accountNumber))
                    _contentFlags |= ContentFlagsFields.AccountNumber;
                else
                    _contentFlags &= ~ContentFlagsFields.AccountNumber;
            }
        }

        /// <summary>
        /// Read-only. It is driven by the SoftMeterTariff setter, which sets the bit for a non-null
        /// tariff and clears it for null.
        /// </summary>
        public bool IsSoftMeterConfigPresent
        {
            get { return (ContentBFlags & ContentBFlagsFields.SoftMeterSettingsPresent) == ContentBFlagsFields.SoftMeterSettingsPresent; }
        }

        /// <summary>
        /// No flag bit of its own; on the wire the user id only arrives after a ':' inside the
        /// account number text.
        /// </summary>
        public bool IsAccountUserIdPresent => !string.IsNullOrWhiteSpace(AccountUserId);

        public bool IsAccountNumberPresent => !string.IsNullOrWhiteSpace(AccountNumber);

        /// <summary>
        /// Non-blank text sets the OrderNumber bit; blank clears it.
        /// </summary>
        public string OrderNumber
        {
            get { return _orderNumber; }
            set
            {
                _orderNumber = value;
                if (!string.IsNullOrWhiteSpace(_orderNumber))
                    _contentFlags |= ContentFlagsFields.OrderNumber;
                else
                    _contentFlags &= ~ContentFlagsFields.OrderNumber;
            }
        }

        /// <summary>
        /// Zero clears the JobNumber bit, so job number 0 is never sent. Any other value is written
        /// as decimal text through CompressText.
        /// </summary>
        public ulong JobNumber
        {
            get { return _jobNumber; }
            set
            {
                _jobNumber = value;
                if (value > 0)
                    _contentFlags |= ContentFlagsFields.JobNumber;
                else
                    _contentFlags &= ~ContentFlagsFields.JobNumber;
            }
        }

        /// <summary>
        /// Only positive values set the bit, so zero and negative area numbers are not sent.
        /// </summary>
        public short LastDestinationAreaNumber
        {
            get { return _lastDestinationAreaNumber; }
            set
            {
                _lastDestinationAreaNumber = value;
                if (value > 0)
                    _contentFlags |= ContentFlagsFields.LastDestinationAreaNumber;
                else
                    _contentFlags &= ~ContentFlagsFields.LastDestinationAreaNumber;
            }
        }

        /// <summary>
        /// Always sets the LastDestinationMIF bit, even for a default location, and never clears
        /// it.
        /// </summary>
        public MIF LastDestinationMIF
        {
            get { return _lastDestinationMIF; }
            set
            {
                _lastDestinationMIF = value;
                _contentFlags |= ContentFlagsFields.LastDestinationMIF;
            }
        }

        /// <summary>
        /// Toggles the Price bit. BasePriceCents has a private setter, so only TryParse can fill
        /// the cents that ToStream writes under this bit.
        /// </summary>
        public bool ContainsBasePrice
        {
            get { return (_contentFlags & ContentFlagsFields.Price) != 0; }
            set
            {
                if (value)
                    _contentFlags |= ContentFlagsFields.Price;
                else
                    _contentFlags &= ~ContentFlagsFields.Price;
            }
        }

        /// <summary>
        /// True when a price is present and the FixPrice flag is not, so a price without FixPrice
        /// counts as a suggestion.
        /// </summary>
        public bool HasBaseSuggestedPrice => ContainsBasePrice && !IsBaseFixedPrice;

        public int BasePriceCents { get; private set; }

        /// <summary>
        /// Converts BasePriceCents with the current culture. For example, 1234 cents gives 12.34,
        /// assuming a two-decimal currency.
        /// </summary>
        public decimal BasePrice => Money.DecimalFromCents(BasePriceCents, AppState.CurrentCulture);

        /// <summary>
        /// Setting this alone does not set IsTariffTypePresent; ToStream writes it only when that
        /// content-B bit is set.
        /// </summary>
        public ushort TariffType { get; set; }

        /// <summary>
        /// Lets a caller mark the tariff number present independently of its value, for example to
        /// send tariff 0.
        /// </summary>
        public bool IsTariffNumberPresent
        {
            get { return (_contentFlags & ContentFlagsFields.TariffNumber) != 0; }
            set
            {
                if (value)
                    _contentFlags |= ContentFlagsFields.TariffNumber;
                else
                    _contentFlags &= ~ContentFlagsFields.TariffNumber;
            }
        }

        /// <summary>
        /// On the wire it is a single byte. ToStream keeps only the low 8 bits, so 300 goes out as
        /// 44. Values of 0 or below clear the bit.
        /// </summary>
        public int TariffNumber
        {
            get { return _tariffNumber; }
            set
            {
                _tariffNumber = value;
                if (value > 0)
                    _contentFlags |= ContentFlagsFields.TariffNumber;
                else
                    _contentFlags &= ~ContentFlagsFields.TariffNumber;
            }
        }

        /// <summary>
        /// Sent as 4 bytes, big-endian, when positive; values of 0 or below clear the TariffDetail
        /// bit.
        /// </summary>
        public int TariffDetails
        {
            get { return _tariffDetails; }
            set
            {
                _tariffDetails = value;
                if (value > 0)
                    _contentFlags |= ContentFlagsFields.TariffDetail;
                else
                    _contentFlags &= ~ContentFlagsFields.TariffDetail;
            }
        }

        /// <summary>
        /// Sent as 4 bytes, big-endian; only positive values set the AccountPercentage bit.
        /// </summary>
        public int AccountPercentage
        {
            get { return _accountPercentage; }
            set
            {
                _accountPercentage = value;
                if (value > 0)
                    _contentFlags |= ContentFlagsFields.AccountPercentage;
                else
                    _contentFlags &= ~ContentFlagsFields.AccountPercentage;
            }
        }

        /// <summary>
        /// Sent as 4 bytes, big-endian; only positive values set the UserPercentage bit.
        /// </summary>
        public int UserPercentage
        {
            get { return _userPercentage; }
            set
            {
                _userPercentage = value;
                if (value > 0)
                    _contentFlags |= ContentFlagsFields.UserPercentage;
                else
                    _contentFlags &= ~ContentFlagsFields.UserPercentage;
            }
        }

        /// <summary>
        /// Backed by the MaxAccountCharge bit. It is sent as 4 bytes, big-endian, when positive.
        /// </summary>
        public int AccountMaximum
        {
            get { return _accountMaximum; }
            set
            {
                _accountMaximum = value;
                if (value > 0)
                    _contentFlags |= ContentFlagsFields.MaxAccountCharge;
                else
                    _contentFlags &= ~ContentFlagsFields.MaxAccountCharge;
            }
        }

        /// <summary>
        /// True when the job is a preferred-service job that carries neither a fixed nor a
        /// percentage tip. If either tip is present, this is false.
        /// </summary>
        public bool IsPreferredTipForbidden
        {
            get
            {
                return (JobFlags & JobFlagsFields.PreferredService) == JobFlagsFields.PreferredService
                    && (JobFlags & JobFlagsFields.FixedTipPresent) == 0
                    && (JobFlags & JobFlagsFields.PercentageTipPresent) == 0;
            }
        }

        /// <summary>
        /// These four read the public JobFlags word, which is the same state as _jobFlags.
        /// </summary>
        public bool IsFixedTipPresent { get { return (JobFlags & JobFlagsFields.FixedTipPresent) == JobFlagsFields.FixedTipPresent; } }
        public bool IsPercentageTipPresent { get { return (JobFlags & JobFlagsFields.PercentageTipPresent) == JobFlagsFields.PercentageTipPresent; } }
        public bool IsTipDisplayedOnJobOffer { get { return (JobFlags & JobFlagsFields.JobOfferDisplayTip) == JobFlagsFields.JobOfferDisplayTip; } }
        /// <summary>
        /// Gates the B word on the wire and every B-flag getter above.
        /// </summary>
        public bool HasJobFlagsB { get { return (JobFlags & JobFlagsFields.JobFlagsBPresent) == JobFlagsFields.JobFlagsBPresent; } }

        /// <summary>
        /// These three are only non-zero after a parse with PreferredService set, or after direct
        /// writes to their public cents fields.
        /// </summary>
        public decimal PreferredServiceNoJobFee => Money.DecimalFromCents(_PreferredServiceNoJobFee_cents, AppState.CurrentCulture);
        public decimal PreferredServiceCancellationFee => Money.DecimalFromCents(_PreferredServiceCancellationFee_cents, AppState.CurrentCulture);
        public decimal PreferredServiceMinimumFareFee => Money.DecimalFromCents(_PreferredServiceMinimumFareFee_cents, AppState.CurrentCulture);

        /// <summary>
        /// Filled only by TryParse from the 4-byte cents value. The cents field, not this decimal,
        /// is what ToStream writes.
        /// </summary>
        public decimal FixedTip { get; private set; }
        public decimal PercentageTip { get; private set; }
        /// <summary>
        /// PercentageTip divided by 100. For example, a wire value of 1250 gives PercentageTip
        /// 12.50 and ratio 0.125.
        /// </summary>
        public decimal PercentageTipRatio { get; private set; }

        /// <summary>
        /// Positive values set the credit-card fee bit in ContentBFlags; zero or negative clears
        /// it.
        /// </summary>
        public int CreditCardProcessingFeeCents
        {
            get { return _CreditCardProcessingFee_cents; }
            set
            {
                _CreditCardProcessingFee_cents = value;
                if (value > 0)
                    ContentBFlags |= ContentBFlagsFields.CreditCardProcessingFeePresent;
                else
                    ContentBFlags &= ~ContentBFlagsFields.CreditCardProcessingFeePresent;
            }
        }

        public decimal CreditCardProcessingFee => Money.DecimalFromCents(CreditCardProcessingFeeCents, AppState.CurrentCulture);

        /// <summary>
        /// Stored as hundredths of a percent and divided by 10000. For example, 250 gives 0.025,
        /// which is 2.5%.
        /// </summary>
        public decimal CreditCardProcessingRatio
        {
            get { return (decimal)_CreditCardProcessingPercentage / 10000m; }
            set
            {
                // Convert.ToInt32 rounds a decimal to the nearest integer, with ties going to
                // even. So 0.02345 becomes 234.5 and is stored as 234. Results of 0 or less clear
                // the bit.
                _CreditCardProcessingPercentage = Convert.ToInt32(value * 10000m);
                if (_CreditCardProcessingPercentage > 0)
                    ContentBFlags |= ContentBFlagsFields.CreditCardProcessingPercentagePresent;
                else
                    ContentBFlags &= ~ContentBFlagsFields.CreditCardProcessingPercentagePresent;
            }
        }

        /// <summary>
        /// Positive values set the cap bit; ToStream writes the cents as 4 bytes, big-endian.
        /// </summary>
        public int CreditCardProcessingCapCents
        {
            get { return _CreditCardProcessingCap_cents; }
            set
            {
                _CreditCardProcessingCap_cents = value;
                if (value > 0)
                    ContentBFlags |= ContentBFlagsFields.CreditCardProcessingCapPresent;
                else
                    ContentBFlags &= ~ContentBFlagsFields.CreditCardProcessingCapPresent;
            }
        }

        public decimal CreditCardProcessingCap => Money.DecimalFromCents(CreditCardProcessingCapCents, AppState.CurrentCulture);

        /// <summary>
        /// Filled only by TryParse when HasCustomerRating is set; it has no public setter.
        /// </summary>
        public byte CustomerRating { get; private set; }

        public byte LocationEventsMessageListID { get; private set; }

        /// <summary>
        /// Filled by TryParse through ReadBigEndian; read-only here.
        /// </summary>
        public ushort NumberOfReviews { get { return _numberOfReviews; } }

        /// <summary>
        /// Filled only when IsPickupAreaNumberPresent; otherwise it stays 0.
        /// </summary>
        public ushort PickupAreaNumber { get { return _pickupAreaNumber; } }

        /// <summary>
        /// Zero clears the debit fee bit; any positive value sets it.
        /// </summary>
        public uint DebitCardProcessingFeeCents
        {
            get { return _DebitCardProcessingFee_cents; }
            set
            {
                _DebitCardProcessingFee_cents = value;
                if (value > 0)
                    ContentBFlags |= ContentBFlagsFields.DebitCardProcessingFeePresent;
                else
                    ContentBFlags &= ~ContentBFlagsFields.DebitCardProcessingFeePresent;
            }
        }

        public decimal DebitCardProcessingFee => Money.DecimalFromCents(DebitCardProcessingFeeCents, AppState.CurrentCulture);

        /// <summary>
        /// Uses the same scale as the credit ratio: hundredths of a percent over 10000, so 175
        /// gives 0.0175.
        /// </summary>
        public decimal DebitCardProcessingRatio
        {
            get { return (decimal)_DebitCardProcessingPercentage / 10000m; }
            set
            {
                // Convert.ToUInt16 throws OverflowException when value × 10000 rounds outside
                // 0..65535, for example a negative ratio.
                _DebitCardProcessingPercentage = Convert.ToUInt16(value * 10000m);
                if (_DebitCardProcessingPercentage > 0)
                    ContentBFlags |= ContentBFlagsFields.DebitCardProcessingPercentagePresent;
                else
                    ContentBFlags &= ~ContentBFlagsFields.DebitCardProcessingPercentagePresent;
            }
        }

        /// <summary>
        /// Positive values set the debit cap bit; zero clears it.
        /// </summary>
        public uint DebitCardProcessingCapCents
        {
            get { return _DebitCardProcessingCap_cents; }
            set
            {
                _DebitCardProcessingCap_cents = value;
                if (value > 0)
                    ContentBFlags |= ContentBFlagsFields.DebitCardProcessingCapPresent;
                else
                    ContentBFlags &= ~ContentBFlagsFields.DebitCardProcessingCapPresent;
            }
        }

        public decimal DebitCardProcessingCap => Money.DecimalFromCents(DebitCardProcessingCapCents, AppState.CurrentCulture);

        /// <summary>
        /// A non-null tariff sets SoftMeterSettingsPresent and null clears it. TryParse assigns a
        /// fresh tariff through this setter before parsing into it.
        /// </summary>
        public SoftMeterTariff SoftMeterTariff
        {
            get { return _SoftMeterTariff; }
            set
            {
                _SoftMeterTariff = value;
                if (_SoftMeterTariff != null)
                    ContentBFlags |= ContentBFlagsFields.SoftMeterSettingsPresent;
                else
                    ContentBFlags &= ~ContentBFlagsFields.SoftMeterSettingsPresent;
            }
        }

        /// <summary>
        /// Each Has... property here only tests a content bit; the matching setters keep that bit
        /// in step with the text or value.
        /// </summary>
        public bool HasProductType { get { return (_contentFlags & ContentFlagsFields.ProductType) != 0; } }

        /// <summary>
        /// Non-blank text sets the ProductType bit; blank clears it.
        /// </summary>
        public string ProductType
        {
            get { return _productType; }
            set
            {
                _productType = value;
                if (!string.IsNullOrWhiteSpace(_productType))
                    _contentFlags |= ContentFlagsFields.ProductType;
                else
                    _contentFlags &= ~ContentFlagsFields.ProductType;
            }
        }

        public bool HasServiceLevel { get { return (_contentFlags & ContentFlagsFields.ServiceLevel) != 0; } }

        /// <summary>
        /// Non-blank text sets the ServiceLevel bit; blank clears it.
        /// </summary>
        public string ServiceLevel
        {
            get { return _serviceLevel; }
            set
            {
                _serviceLevel = value;
                if (!string.IsNullOrWhiteSpace(_serviceLevel))
                    _contentFlags |= ContentFlagsFields.ServiceLevel;
                else
                    _contentFlags &= ~ContentFlagsFields.ServiceLevel;
            }
        }

        /// <summary>
        /// Non-blank text sets the CustomerStatus bit. Unlike the neighbouring fields, it has no
        /// Has... property.
        /// </summary>
        public string CustomerStatus
        {
            get { return _customerStatus; }
            set
            {
                _customerStatus = value;
                if (!string.IsNullOrWhiteSpace(_customerStatus))
                    _contentFlags |= ContentFlagsFields.CustomerStatus;
                else
                    _contentFlags &= ~ContentFlagsFields.CustomerStatus;
            }
        }

        /// <summary>
        /// Sent as 4 bytes, big-endian. Zero or negative clears the bit, so "0 minutes" is never
        /// transmitted.
        /// </summary>
        public int MinutesToPickup
        {
            get { return _minutesToPickup; }
            set
            {
                _minutesToPickup = value;
                if (value > 0)
                    _contentFlags |= ContentFlagsFields.MinutesToPickup;
                else
                    _contentFlags &= ~ContentFlagsFields.MinutesToPickup;
            }
        }

        public bool HasPaymentMethod { get { return (_contentFlags & ContentFlagsFields.PaymentMethod) != 0; } }

        /// <summary>
        /// Non-blank text sets the PaymentMethod bit; blank clears it.
        /// </summary>
        public string PaymentMethod
        {
            get { return _paymentMethod; }
            set
            {
                _paymentMethod = value;
                if (!string.IsNullOrWhiteSpace(_paymentMethod))
                    _contentFlags |= ContentFlagsFields.PaymentMethod;
                else
                    _contentFlags &= ~ContentFlagsFields.PaymentMethod;
            }
        }

        public bool HasFleetSequenceNumber { get { return (_contentFlags & ContentFlagsFields.FleetSequenceNumber) != 0; } }

        /// <summary>
        /// Written as a single byte inside the trailing section. Only positive values set the bit,
        /// so the initial -1 is never sent.
        /// </summary>
        public int FleetSequenceNumber
        {
            get { return _fleetSequenceNumber; }
            set
            {
                _fleetSequenceNumber = value;
                if (value > 0)
                    _contentFlags |= ContentFlagsFields.FleetSequenceNumber;
                else
                    _contentFlags &= ~ContentFlagsFields.FleetSequenceNumber;
            }
        }

        /// <summary>
        /// Tests Length rather than whitespace, so a whitespace-only id still sets the bit and is
        /// sent.
        /// </summary>
        public string POCTemplateID
        {
            get { return _pocTemplateID; }
            set
            {
                _pocTemplateID = value;
                if (value.Length > 0)
                    _contentFlags |= ContentFlagsFields.POCTemplateID;
                else
                    _contentFlags &= ~ContentFlagsFields.POCTemplateID;
            }
        }

        /// <summary>
        /// Not on the wire. It is passed to every CompressText/DecompressText call and copied onto
        /// each parsed JobLocation, so it must be set before TryParse or ToStream to affect text
        /// coding.
        /// </summary>
        public int CityID { get { return _cityID; } set { _cityID = value; } }

        public bool HasPayBackLevel { get { return (_contentFlags & ContentFlagsFields.PayBackLevel) != 0; } }

        /// <summary>
        /// Any assignment sets the PayBackLevel bit, including 0, and nothing here clears it. It
        /// travels as one byte.
        /// </summary>
        public int PayBackLevel
        {
            get { return _payBackLevel; }
            set
            {
                _payBackLevel = value;
                _contentFlags |= ContentFlagsFields.PayBackLevel;
            }
        }

        /// <summary>
        /// Any assignment sets NumberOfRingBacks. The value travels as one byte, so the count wraps
        /// above 255.
        /// </summary>
        public int RingBacks
        {
            get { return _ringBacks; }
            set
            {
                _ringBacks = value;
                _contentFlags |= ContentFlagsFields.NumberOfRingBacks;
            }
        }

        /// <summary>
        /// Raw access to the job flag word. Assigning it replaces every display and presence bit,
        /// including JobFlagsBPresent and the tip and preferred-service bits.
        /// </summary>
        public JobFlagsFields JobFlags { get { return _jobFlags; } set { _jobFlags = value; } }

        /// <summary>
        /// Held in seconds but sent in 15-second units. Any assignment sets the RejectPenaltyTime
        /// bit.
        /// </summary>
        public int RejectPenaltySeconds
        {
            get { return _rejectPenaltySeconds; }
            set
            {
                _rejectPenaltySeconds = value;
                _contentFlags |= ContentFlagsFields.RejectPenaltyTime;
            }
        }

        /// <summary>
        /// Read-only; it is filled only by TryParse when the JobOfferStreetNumberHidden bit is set.
        /// </summary>
        public string HiddenStreetNumberForJobOffer { get { return _hiddenStreetNumberForJobOffer; } }

        /// <summary>
        /// Changed through the Is...Present setters and the cents/ratio setters. ToStream derives
        /// ContentBFlagPresent from whether this is non-zero.
        /// </summary>
        public ContentBFlagsFields ContentBFlags { get; private set; }

        /// <summary>
        /// Set only by TryParse, which zeroes it when the meter rule bit is absent.
        /// </summary>
        public MeterFlagsFields MeterFlags { get; private set; }

        public bool HovSurchargePresent { get { return (MeterFlags & MeterFlagsFields.HovSurchargePresent) != 0; } }
        public bool LuxurySurchargePresent { get { return (MeterFlags & MeterFlagsFields.LuxurySurchargePresent) != 0; } }
        public bool WatSurchargePresent { get { return (MeterFlags & MeterFlagsFields.WatSurchargePresent) != 0; } }
        public bool NoLevyCharge { get { return (MeterFlags & MeterFlagsFields.NoLevyCharge) != 0; } }
        #endregion

        #region Private Member(s)
        /// <summary>
        /// Starts with LegCount so that a new packet writes a leg count byte and the trailing
        /// section even before any location is added.
        /// </summary>
        private ContentFlagsFields _contentFlags = ContentFlagsFields.LegCount;
        private JobRulesFields _jobRules = 0;
        private JobFlagsFields _jobFlags = 0;
        private JobFlagsBFields _jobFlagsB = 0;
        /// <summary>
        /// Has no setter here; TryParse fills it and ToStream writes it with the same
        /// scaled-location encoding.
        /// </summary>
        private MIF _pickupMIF = default;

        private string _accountName = string.Empty;
        private string _accountNumber = string.Empty;
        private string _orderNumber = string.Empty;
        private ulong _jobNumber = 0;
        private int _tariffNumber = 0;
        private int _tariffDetails = 0;
        private int _accountPercentage = 0;
        private int _userPercentage = 0;
        private int _accountMaximum = 0;
        private string _productType = string.Empty;
        private string _serviceLevel = string.Empty;
        private string _customerStatus = string.Empty;
        private int _minutesToPickup = 0;
        private string _paymentMethod = string.Empty;

        /// <summary>
        /// Starts at -1, but the FleetSequenceNumber bit starts clear, so this value is not sent
        /// unless TryParse or the setter overwrites it.
        /// </summary>
        private int _fleetSequenceNumber = -1;
        private string _pocTemplateID = string.Empty;
        /// <summary>
        /// Default city id used for text compression until CityID is assigned.
        /// </summary>
        private int _cityID = 1;
        private int _payBackLevel = 0;
        private int _ringBacks = 0;
        private int _rejectPenaltySeconds = 0;

        private string _hiddenStreetNumberForJobOffer = string.Empty;
        private MIF _lastDestinationMIF = default;
        /// <summary>
        /// Read as two bytes and combined into a short, so wire values above 0x7FFF come out
        /// negative.
        /// </summary>
        protected short _lastDestinationAreaNumber = 0;

        /// <summary>
        /// Filled by TryParse from the KELA fields; ToStream writes both strings back when
        /// HasKELAFields is set.
        /// </summary>
        public string KELAExternalBookingReference { get; private set; } = string.Empty;
        public string KELARouteId { get; private set; } = string.Empty;

        /// <summary>
        /// Initialised non-null through the field, which bypasses the SoftMeterTariff setter, so
        /// SoftMeterSettingsPresent starts clear.
        /// </summary>
        private SoftMeterTariff _SoftMeterTariff = new SoftMeterTariff();

        public string SignOnGlassUploadURI { get; set; } = string.Empty;
        /// <summary>
        /// Only on the wire when IsAbbreviatedJobPacket is set.
        /// </summary>
        public string AbbreviatedJobGUID { get; set; } = string.Empty;

        /// <summary>
        /// Starts as an empty promotion whose Discount and Promotion objects exist, so TryParse can
        /// write their amounts without null checks.
        /// </summary>
        public BookingPromotionCodeResult BookingPromotion { get; set; } = CreateEmptyBookingPromotion();

        /// <summary>
        /// Raw cents that TryParse ORs bytes into; the decimal properties above convert them with
        /// the current culture.
        /// </summary>
        public int _PreferredServiceNoJobFee_cents = 0;
        public int _PreferredServiceCancellationFee_cents = 0;
        public int _PreferredServiceMinimumFareFee_cents = 0;
        /// <summary>
        /// Written back by ToStream under FixedTipPresent; it is not updated from the FixedTip
        /// decimal.
        /// </summary>
        private int _FixedTip_cents = 0;
        private int _PercentageTip_hundredths = 0; // hundredths of a percent
        private int _CreditCardProcessingFee_cents = 0;
        private int _CreditCardProcessingPercentage = 0; // hundredths of a percent
        private int _CreditCardProcessingCap_cents = 0;
        private ushort _numberOfReviews = 0;
        private ushort _pickupAreaNumber = 0;
        private uint _DebitCardProcessingFee_cents = 0;
        /// <summary>
        /// Same scale as _CreditCardProcessingPercentage, but held in 16 bits, matching the 2-byte
        /// setter conversion.
        /// </summary>
        private ushort _DebitCardProcessingPercentage = 0;
        private uint _DebitCardProcessingCap_cents = 0;
        /// <summary>
        /// Zero is WorkflowType.Standard.
        /// </summary>
        private WorkflowType _WorkflowType = 0;
        /// <summary>
        /// Zero is PinVerificationOption.None, so neither VerifyPin property is true until a valid
        /// option is parsed.
        /// </summary>
        private PinVerificationOption _PinVerificationOption = 0;

        /// <summary>
        /// Filled from the part after ':' in the account number text, or cleared by
        /// ClearBaseAssignedAccountInformation.
        /// </summary>
        public string AccountUserId { get; private set; } = string.Empty;

        /// <summary>
        /// Replaced at the end of every successful parse, built from the 5-byte standard conditions
        /// and the optional extended text.
        /// </summary>
        public Conditions JobConditions { get; private set; } = new Conditions();
        /// <summary>
        /// Built from the job-offer condition bits masked by the job's own conditions, plus the
        /// job-offer extended text.
        /// </summary>
        public Conditions JobOfferDisplayedConditions { get; private set; } = new Conditions();
        public string JobOfferComments { get; private set; } = string.Empty;
        public string JobDescriptor { get; private set; } = string.Empty;
        public string VerificationCode { get; private set; } = string.Empty;
        /// <summary>
        /// ToStream sets or clears the POCTemplateDefaults content bit from this list's Count, so
        /// adding entries is enough to send them.
        /// </summary>
        public List<POCTemplateDefault> POCTemplateDefaults { get; } = new List<POCTemplateDefault>();
        /// <summary>
        /// TryParse enqueues parsed legs without clearing the queue. ToStream writes the Count as
        /// one byte, so more than 255 legs would wrap.
        /// </summary>
        public ConcurrentQueue<JobLocation> JobLocations { get; } = new ConcurrentQueue<JobLocation>();
        public string RCCIToken { get; private set; } = string.Empty;
        public string RCCISecurityCode { get; private set; } = string.Empty;
        #endregion

        /// <summary>
        /// Clears the content-B presence bit first, so ToStream will not write the block, then
        /// swaps in an empty promotion with non-null settings.
        /// </summary>
        public void ClearBookingPromotion()
        {
            IsDiscountOrPromotionPresent = false;
            BookingPromotion = CreateEmptyBookingPromotion();
        }

        /// <summary>
        /// Builds a promotion with empty strings and fresh DiscountSettings, so both the parser and
        /// ToStream can dereference Discount and Promotion directly.
        /// </summary>
        public static BookingPromotionCodeResult CreateEmptyBookingPromotion()
        {
            return new BookingPromotionCodeResult
            {
                PromotionCode = string.Empty,
                PromotionName = string.Empty,
                DiscountDescription = string.Empty,
                UsageComment = string.Empty,
                Discount = new DiscountSettings(),
                Promotion = new DiscountSettings()
            };
        }

        /// <summary>
        /// Goes through the setters, so the AccountNumber, AccountName and OrderNumber presence
        /// bits are cleared too. AccountUserId has no bit of its own.
        /// </summary>
        public void ClearBaseAssignedAccountInformation()
        {
            AccountNumber = string.Empty;
            AccountName = string.Empty;
            OrderNumber = string.Empty;
            AccountUserId = string.Empty;
        }

        /// <summary>
        /// Parse the job index out of the payload without parsing the entire thing
        /// </summary>
        /// <param name="data"></param>
        /// <param name="jobIndex"></param>
        /// <returns></returns>
        public bool TryParseJobIndex(byte[] data, out ushort jobIndex)
        {
            // Runs a full TryParse on a fresh packet from the factory rather than reading two
            // bytes, so this instance is left untouched. A malformed later field makes the call
            // return false even when the index itself was readable.
            var packet = PacketFactory.Instance.CreatePacket<JobPacket>();

            // An empty JobData has index and number 0, so the error log falls back to the values
            // parsed so far.
            if (packet.TryParse(new JobData(), data))
            {
                jobIndex = packet.JobIndex;
                return true;
            }
            else
            {
                jobIndex = 0;
                return false;
            }
        }

        public bool TryParseSoftMeterTariff(byte[] data, out SoftMeterTariff softMeterTariff)
        {
            // Starts as null, so every failed path reports false through the final null test.
            softMeterTariff = null;
            var packet = PacketFactory.Instance.CreatePacket<JobPacket>();

            // Requires a successful parse, the SoftMeterSettingsPresent bit and a non-null tariff.
            // A parse that fails after the tariff was read still yields nothing.
            if (packet.TryParse(new JobData(), data) && packet.IsSoftMeterConfigPresent && packet.SoftMeterTariff != null)
            {
                softMeterTariff = packet.SoftMeterTariff;
            }

            return (softMeterTariff != null);
        }

        /// <summary>
        /// Decodes the payload into this instance field by field, advancing byteIndex. jobData is
        /// only passed to each JobLocation and used for the error log.
        /// </summary>
        public bool TryParse(JobData jobData, byte[] data)
        {
            try
            {
                // One cursor shared by every reader below. Each ref call advances it past what it
                // consumed, so the reads must stay in wire order.
                int byteIndex = 0;

                // Only the 2-byte index is length-checked up front. Any later read past the end
                // throws IndexOutOfRangeException, which the catch turns into false.
                if (data.Length < byteIndex + 2)
                {
                    Logger.LogWarning("Job", "JobPacket: Buffer too short.  Data.Length=" + data.Length + "; byteIndex=" + byteIndex);
                    return false;
                }

                // C# evaluates the left operand first, so the first byte is the high byte. For
                // example, 0x01 0x2C gives 300.
                JobIndex = (ushort)(data[byteIndex++] << 8 | data[byteIndex++]);

                // Scaling depends on the global location reference and multiplier at parse time;
                // ToStream uses the matching writer.
                _pickupMIF = ScaledMIFReader.ReadLocation(data, ref byteIndex, AppState.Location.RefLatLon, AppState.Location.MultLatLon);
                // MoreFlags words have variable length; Parse consumes as many bytes as the
                // encoding needs before the next word starts.
                MoreFlags rulesMoreFlags = new MoreFlags();
                rulesMoreFlags.Parse(data, ref byteIndex);
                _jobRules = (JobRulesFields)rulesMoreFlags.ToUInt64();

                MoreFlags jobMoreFlags = new MoreFlags();
                jobMoreFlags.Parse(data, ref byteIndex);
                _jobFlags = (JobFlagsFields)jobMoreFlags.ToUInt64();

                MoreFlags contentMoreFlags = new MoreFlags();
                contentMoreFlags.Parse(data, ref byteIndex);
                _contentFlags = (ContentFlagsFields)contentMoreFlags.ToUInt64();

                // These locals stay 0 or null when their fields are absent. They are combined into
                // the Conditions objects only after the trailing section.
                ulong conditions = 0;
                string extendedConditions = null;
                ulong jobOfferConditions = 0;
                string jobOfferDisplayedExtendedConditions = null;

                if ((_contentFlags & ContentFlagsFields.Conditions) != 0)
                {
                    // Shifts 32, 24, 16, 8 and 0 read five bytes into a 40-bit value. For example,
                    // 00 00 00 01 02 gives 0x102.
                    for (int shifter = 32; shifter >= 0; shifter -= 8)
                    {
                        conditions |= Convert.ToUInt64(data[byteIndex++]) << shifter;
                    }
                }

                if ((_contentFlags & ContentFlagsFields.AccountName) != 0)
                {
                    // Text fields are decoded with the current _cityID, which is not on the wire;
                    // it defaults to 1 unless CityID was set first.
                    _accountName = DecompressText(_cityID, data, ref byteIndex);
                }

                if ((_contentFlags & ContentFlagsFields.AccountNumber) != 0)
                {
                    // Splits on ':'. For example, "1234:abc" gives AccountNumber "1234" and
                    // AccountUserId "abc". Without a colon, AccountUserId keeps its previous
                    // value.
                    var sections = DecompressText(_cityID, data, ref byteIndex).Split(':');

                    _accountNumber = sections[0];

                    if (sections.Length > 1)
                    {
                        AccountUserId = sections[1];
                    }
                }

                if ((_contentFlags & ContentFlagsFields.OrderNumber) != 0)
                {
                    _orderNumber = DecompressText(_cityID, data, ref byteIndex);
                }

                if ((_contentFlags & ContentFlagsFields.JobNumber) != 0)
                {
                    // A non-numeric text leaves _jobNumber at 0. The setter is bypassed, so the
                    // JobNumber bit stays as received.
                    UInt64.TryParse(DecompressText(_cityID, data, ref byteIndex), out _jobNumber);
                }

                if (ContainsBasePrice)
                {
                    // Four big-endian bytes are ORed into BasePriceCents, which depends on it
                    // starting at 0. For example, 00 00 04 D2 gives 1234 cents.
                    for (int shifter = 3 * 8; shifter >= 0; shifter -= 8)
                    {
                        BasePriceCents |= data[byteIndex++] << shifter;
                    }
                }

                if ((_contentFlags & ContentFlagsFields.TariffNumber) != 0)
                {
                    // The tariff number is a single byte, 0..255.
                    _tariffNumber = data[byteIndex++];
                }

                if ((_contentFlags & ContentFlagsFields.TariffDetail) != 0)
                {
                    // Each of these 4-byte integers is ORed into a field that must start at 0,
                    // highest byte first.
                    for (int shifter = 3 * 8; shifter >= 0; shifter -= 8)
                    {
                        _tariffDetails |= data[byteIndex++] << shifter;
                    }
                }

                if ((_contentFlags & ContentFlagsFields.AccountPercentage) != 0)
                {
                    for (int shifter = 3 * 8; shifter >= 0; shifter -= 8)
                    {
                        _accountPercentage |= data[byteIndex++] << shifter;
                    }
                }

                if ((_contentFlags & ContentFlagsFields.UserPercentage) != 0)
                {
                    for (int shifter = 3 * 8; shifter >= 0; shifter -= 8)
                    {
                        _userPercentage |= data[byteIndex++] << shifter;
                    }
                }

                if ((_contentFlags & ContentFlagsFields.MaxAccountCharge) != 0)
                {
                    for (int shifter = 3 * 8; shifter >= 0; shifter -= 8)
                    {
                        _accountMaximum |= data[byteIndex++] << shifter;
                    }
                }

                if ((_contentFlags & ContentFlagsFields.ProductType) != 0)
                {
                    _productType = DecompressText(_cityID, data, ref byteIndex);
                }

                if ((_contentFlags & ContentFlagsFields.ServiceLevel) != 0)
                {
                    _serviceLevel = DecompressText(_cityID, data, ref byteIndex);
                }

                if ((_contentFlags & ContentFlagsFields.CustomerStatus) != 0)
                {
                    _customerStatus = DecompressText(_cityID, data, ref byteIndex);
                }

                if ((_contentFlags & ContentFlagsFields.MinutesToPickup) != 0)
                {
                    for (int shifter = 3 * 8; shifter >= 0; shifter -= 8)
                    {
                        _minutesToPickup |= data[byteIndex++] << shifter;
                    }
                }

                if ((_contentFlags & ContentFlagsFields.PaymentMethod) != 0)
                {
                    _paymentMethod = DecompressText(_cityID, data, ref byteIndex);
                }

                // The leg count byte is present only when the LegCount bit is set; otherwise no
                // legs are read.
                int legCount = 0;
                if ((_contentFlags & ContentFlagsFields.LegCount) != 0)
                {
                    legCount = data[byteIndex++];
                }

                for (int jobLocationIndex = 0; jobLocationIndex < legCount; jobLocationIndex++)
                {
                    JobLocation jobLocation;

                    // Legs receive the shared compressed text repository when one exists, so their
                    // text uses the same dictionary as this packet.
                    if (CompressionProvider.compressedTextRepository != null)
                    {
                        jobLocation = PacketFactory.Instance.PreparePacket<JobLocation>
                            (new JobLocation(jobData, jobLocationIndex, CompressionProvider.compressedTextRepository));
                    }
                    else
                    {
                        jobLocation = PacketFactory.Instance.PreparePacket<JobLocation>
                            (new JobLocation(jobData, jobLocationIndex));
                    }
                    
                    // Must be assigned before Parse so that the leg's text is decompressed with
                    // the same city id as the job fields.
                    jobLocation.CityID = _cityID;
                    jobLocation.Parse(data, ref byteIndex);
                    JobLocations.Enqueue(jobLocation);
                }

                // Everything from here on is only read when LegCount is set. The bits that
                // announce these fields are ignored when it is absent.
                if ((_contentFlags & ContentFlagsFields.LegCount) != 0)
                {
                    if ((_contentFlags & ContentFlagsFields.FleetSequenceNumber) != 0)
                    {
                        _fleetSequenceNumber = data[byteIndex++];
                    }

                    if ((_contentFlags & ContentFlagsFields.POCTemplateID) != 0)
                    {
                        _pocTemplateID = DecompressText(_cityID, data, ref byteIndex);
                    }

                    if ((_contentFlags & ContentFlagsFields.PayBackLevel) != 0)
                    {
                        _payBackLevel = data[byteIndex++];
                    }

                    if ((_contentFlags & ContentFlagsFields.NumberOfRingBacks) != 0)
                    {
                        _ringBacks = data[byteIndex++];
                    }

                    if ((_contentFlags & ContentFlagsFields.RejectPenaltyTime) != 0)
                    {
                        // Two bytes in 15-second units. For example, 00 04 gives 4 × 15 = 60
                        // seconds.
                        _rejectPenaltySeconds = (data[byteIndex++] << 8);
                        _rejectPenaltySeconds |= data[byteIndex++];
                        _rejectPenaltySeconds *= 15;
                    }

                    // 0x00800000 is ContentFlagsFields.JobOfferStreetNumberHidden.
                    if (((ulong)_contentFlags & 0x00800000) > 0)	// JobOfferStreetNumberHidden
                    {
                        NullTerminatedText hiddenStreetNumberForJobOfferText = new NullTerminatedText();
                        hiddenStreetNumberForJobOfferText.Parse(data, ref byteIndex);
                        _hiddenStreetNumberForJobOffer = hiddenStreetNumberForJobOfferText.Text;
                    }

                    // 0x01000000 is ContentFlagsFields.LastDestinationMIF; it uses the same scaled
                    // reader as the pickup.
                    if (((ulong)_contentFlags & 0x01000000) > 0)
                    {
                        _lastDestinationMIF = ScaledMIFReader.ReadLocation(data, ref byteIndex, AppState.Location.RefLatLon, AppState.Location.MultLatLon);
                    }

                    // 0x02000000 is ContentFlagsFields.LastDestinationAreaNumber, read high byte
                    // first.
                    if (((ulong)_contentFlags & 0x02000000) > 0)
                    {
                        _lastDestinationAreaNumber = data[byteIndex++];
                        _lastDestinationAreaNumber = (short)((_lastDestinationAreaNumber << 8) | data[byteIndex++]);
                    }

                    if ((_contentFlags & ContentFlagsFields.JobOfferShowConditions) != 0)
                    {
                        // Five bytes, read the same way as the job conditions. The result is
                        // masked against them after the trailing section.
                        for (int shifter = 32; shifter >= 0; shifter -= 8)
                        {
                            jobOfferConditions |= Convert.ToUInt64(data[byteIndex++]) << shifter;
                        }
                    }

                    if ((_contentFlags & ContentFlagsFields.POCTemplateDefaults) != 0)
                    {
                        POCTemplateDefaults.Clear();     // Need to clear existing POCTemplateDefaults for accessories
                        // A count byte comes first, then that many entries; each entry's Parse
                        // advances the shared cursor.
                        byte templateDefaults = data[byteIndex++];
                        for (int defaultValue = 0; defaultValue < templateDefaults; defaultValue++)
                        {
                            POCTemplateDefault pocTemplateDefault = new POCTemplateDefault();
                            pocTemplateDefault.Parse(data, ref byteIndex);
                            POCTemplateDefaults.Add(pocTemplateDefault);
                        }
                    }

                    // The content-B word only follows when the rules word announces it.
                    if ((_jobRules & JobRulesFields.ContentBFlagPresent) != 0)
                    {
                        MoreFlags contentBFlags = new MoreFlags();
                        contentBFlags.Parse(data, ref byteIndex);
                        ContentBFlags = (ContentBFlagsFields)contentBFlags.ToUInt64();
                    }
                    else
                    {
                        // Zeroing it means every content-B Is...Present test below is false, and
                        // none of those fields are read.
                        ContentBFlags = (ContentBFlagsFields)0;
                    }

                    // Token and security code follow as two consecutive null-terminated strings.
                    if (IsRcciPresent)
                    {
                        var rcciTokenTerminatedText = new NullTerminatedText();
                        rcciTokenTerminatedText.Parse(data, ref byteIndex);
                        RCCIToken = rcciTokenTerminatedText.Text;

                        var rcciSecurityCodeTerminatedText = new NullTerminatedText();
                        rcciSecurityCodeTerminatedText.Parse(data, ref byteIndex);
                        RCCISecurityCode = rcciSecurityCodeTerminatedText.Text;
                    }

                    if ((_jobRules & JobRulesFields.MeterFlagPresent) != 0)
                    {
                        MoreFlags meterFlags = new MoreFlags();
                        meterFlags.Parse(data, ref byteIndex);
                        MeterFlags = (MeterFlagsFields)meterFlags.ToUInt64();
                    }
                    else
                    {
                        // Cleared so that a packet without the meter rule never reports stale
                        // surcharge bits.
                        MeterFlags = 0;
                    }

                    if ((_jobFlags & JobFlagsFields.PreferredService) != 0)
                    {
                        // Three consecutive 4-byte big-endian cent amounts: no-job fee,
                        // cancellation fee, then minimum fare fee.
                        for (int shifter = 3 * 8; shifter >= 0; shifter -= 8)
                        {
                            _PreferredServiceNoJobFee_cents |= data[byteIndex++] << shifter;
                        }
                        for (int shifter = 3 * 8; shifter >= 0; shifter -= 8)
                        {
                            _PreferredServiceCancellationFee_cents |= data[byteIndex++] << shifter;
                        }
                        for (int shifter = 3 * 8; shifter >= 0; shifter -= 8)
                        {
                            _PreferredServiceMinimumFareFee_cents |= data[byteIndex++] << shifter;
                        }
                    }
                    if ((_jobFlags & JobFlagsFields.FixedTipPresent) != 0)
                    {
                        for (int shifter = 3 * 8; shifter >= 0; shifter -= 8)
                        {
                            _FixedTip_cents |= data[byteIndex++] << shifter;
                        }
                        // The decimal is derived once here; later changes to _FixedTip_cents do
                        // not update it.
                        FixedTip = Money.DecimalFromCents(_FixedTip_cents, AppState.CurrentCulture);
                    }
                    if ((_jobFlags & JobFlagsFields.PercentageTipPresent) != 0)
                    {
                        for (int shifter = 8; shifter >= 0; shifter -= 8)
                        {
                            _PercentageTip_hundredths |= data[byteIndex++] << shifter;
                        }
                        // Two bytes of hundredths of a percent. For example, 0x04E2 = 1250 gives
                        // 12.50 and ratio 0.125.
                        PercentageTip = (decimal)_PercentageTip_hundredths / 100;
                        PercentageTipRatio = PercentageTip / 100; // 2 decimal for %
                    }
                    if ((ContentBFlags & ContentBFlagsFields.CreditCardProcessingFeePresent) != 0)
                    {
                        // Fee is 4 bytes (only possible to express as cents anyway)
                        for (int shifter = 3 * 8; shifter >= 0; shifter -= 8)
                        {
                            _CreditCardProcessingFee_cents |= data[byteIndex++] << shifter;
                        }
                    }
                    if ((ContentBFlags & ContentBFlagsFields.CreditCardProcessingPercentagePresent) != 0)
                    {
                        // Hundredths of a percent
                        for (int shifter = 8; shifter >= 0; shifter -= 8)
                        {
                            // For example, 0x00FA = 250 gives a CreditCardProcessingRatio of
                            // 0.025.
                            _CreditCardProcessingPercentage |= data[byteIndex++] << shifter;
                        }
                    }

                    if ((ContentBFlags & ContentBFlagsFields.CreditCardProcessingCapPresent) != 0)
                    {
                        for (int shifter = 3 * 8; shifter >= 0; shifter -= 8)
                        {
                            _CreditCardProcessingCap_cents |= data[byteIndex++] << shifter;
                        }
                    }

                    if (IsSoftMeterConfigPresent)
                    {
                        // Assigned through the setter, which also keeps SoftMeterSettingsPresent
                        // set, before the standard block is parsed into the new object.
                        SoftMeterTariff = new SoftMeterTariff();
                        SoftMeterTariff.ParseStandardConfiguration(data, ref byteIndex);
                    }

                    if (HasCustomerRating)
                    {
                        // One rating byte, then the review count through ReadBigEndian into the
                        // ushort field.
                        CustomerRating = data[byteIndex++];
                        ReadBigEndian(data, ref byteIndex, out _numberOfReviews);
                    }

                    if (HasLocationEventMessages)
                    {
                        LocationEventsMessageListID = data[byteIndex++];
                    }

                    if (HasOverrideJobAcceptTimePresent)
                    {
                        //App used to inspect the nibbles, it now just consumes the expected zeroed byte. Subsequent consumers
                        //should have the correct offset for the next fields.
                        byteIndex++;
                    }

                    if (HasKELAFields)
                    {
                        // Important note for future protocol updates.
                        // If the logic here is updated, a similar check is implemented in the iOS client
                        // at approx line 27878.  Modify that method as well.

                        var externalBookingReferenceText = new NullTerminatedText();
                        // The same NullTerminatedText instance parses both strings in turn: the
                        // booking reference first, then the route id.
                        externalBookingReferenceText.Parse(data, ref byteIndex);
                        KELAExternalBookingReference = externalBookingReferenceText.Text;

                        externalBookingReferenceText.Parse(data, ref byteIndex);
                        KELARouteId = externalBookingReferenceText.Text;
                    }

                    if (IsSoftMeterConfigPresent && IsSoftMeterExtendedConfigPresent)
                    {
                        ushort byteLength;
                        // The extended block is length-prefixed. byteIndexBefore marks where the
                        // block's content begins.
                        ReadBigEndian(data, ref byteIndex, out byteLength);
                        int byteIndexBefore = byteIndex;
                        SoftMeterTariff.ParseExtendedConfiguration(data, ref byteIndex, byteLength, false);
                        // The cursor jumps to the end of the block whatever the parser consumed.
                        // For example, with length 40, if 32 bytes were read, 8 are skipped, so
                        // unknown extended settings do not shift later fields.
                        byteIndex = byteIndexBefore + byteLength;
                    }

                    if (IsSignOnGlassPresent)
                    {
                        var signOnGlassText = new NullTerminatedText();
                        signOnGlassText.Parse(data, ref byteIndex);
                        SignOnGlassUploadURI = signOnGlassText.Text;
                    }

                    if (IsPickupAreaNumberPresent)
                    {
                        // Each ReadBigEndian call reads the width of its out argument's type:
                        // ushort here, uint for the two debit amounts, ushort for the percentage.
                        ReadBigEndian(data, ref byteIndex, out _pickupAreaNumber);
                    }

                    if (IsDebitCardProcessingFeePresent)
                    {
                        ReadBigEndian(data, ref byteIndex, out _DebitCardProcessingFee_cents);
                    }

                    if (IsDebitCardProcessingPercentagePresent)
                    {
                        ReadBigEndian(data, ref byteIndex, out _DebitCardProcessingPercentage);
                    }

                    if (IsDebitCardProcessingCapPresent)
                    {
                        ReadBigEndian(data, ref byteIndex, out _DebitCardProcessingCap_cents);
                    }

                    if (IsWorkflowTypePresent)
                    {
                        byte workflowID;
                        ReadBigEndian(data, ref byteIndex, out workflowID);
                        // The byte is cast without a range check; see WorkflowType.
                        _WorkflowType = (WorkflowType)workflowID;
                    }

                    if (HasJobFlagsB)
                    {
                        MoreFlags jobFlagsBMoreFlags = new MoreFlags();
                        jobFlagsBMoreFlags.Parse(data, ref byteIndex);
                        // Read only after JobFlagsBPresent was seen in the job flag word, near the
                        // end of the trailing section.
                        _jobFlagsB = (JobFlagsBFields)jobFlagsBMoreFlags.ToUInt64();
                    }

                    if (IsAbbreviatedJobPacket)
                    {
                        var terminatedGuidAbbreviation = new NullTerminatedText();
                        terminatedGuidAbbreviation.Parse(data, ref byteIndex);
                        AbbreviatedJobGUID = terminatedGuidAbbreviation.Text;
                    }

                    if (IsDiscountOrPromotionPresent)
                    {
                        var discountDescription = new NullTerminatedText();
                        discountDescription.Parse(data, ref byteIndex);
                        BookingPromotion.DiscountDescription = discountDescription.Text;

                        // Two bytes of hundredths of a percent. For example, 0x05DC = 1500 gives
                        // Discount.Percentage 15.00.
                        int percentage = 0;
                        for (int shifter = 8; shifter >= 0; shifter -= 8)
                        {
                            percentage |= data[byteIndex++] << shifter;
                        }
                        BookingPromotion.Discount.Percentage = (decimal)percentage / 100;

                        // Reset before ORing, because the promotion object may hold values from an
                        // earlier parse or assignment.
                        BookingPromotion.Discount.Value_cents = 0;
                        for (int shifter = 3 * 8; shifter >= 0; shifter -= 8)
                        {
                            BookingPromotion.Discount.Value_cents |= (int)(data[byteIndex++] << shifter);
                        }

                        BookingPromotion.Discount.Maximum_cents = 0;
                        for (int shifter = 3 * 8; shifter >= 0; shifter -= 8)
                        {
                            BookingPromotion.Discount.Maximum_cents |= (int)(data[byteIndex++] << shifter);
                        }

                        var promotionName = new NullTerminatedText();
                        promotionName.Parse(data, ref byteIndex);
                        BookingPromotion.PromotionName = promotionName.Text;

                        // The promotion triple has the same layout as the discount triple: a
                        // 2-byte percentage, then 4-byte value and maximum cents.
                        int promotionPercentage = 0;
                        for (int shifter = 8; shifter >= 0; shifter -= 8)
                        {
                            promotionPercentage |= data[byteIndex++] << shifter;
                        }
                        BookingPromotion.Promotion.Percentage = (decimal)promotionPercentage / 100;

                        BookingPromotion.Promotion.Value_cents = 0;
                        for (int shifter = 3 * 8; shifter >= 0; shifter -= 8)
                        {
                            BookingPromotion.Promotion.Value_cents |= (int)(data[byteIndex++] << shifter);
                        }

                        BookingPromotion.Promotion.Maximum_cents = 0;
                        for (int shifter = 3 * 8; shifter >= 0; shifter -= 8)
                        {
                            BookingPromotion.Promotion.Maximum_cents |= (int)(data[byteIndex++] << shifter);
                        }

                        var promotionCode = new NullTerminatedText();
                        promotionCode.Parse(data, ref byteIndex);
                        BookingPromotion.PromotionCode = promotionCode.Text;
                    }

                    if (IsJobOfferCommentsPresent)
                    {
                        var jobOfferCommentsText = new NullTerminatedText();
                        jobOfferCommentsText.Parse(data, ref byteIndex);
                        JobOfferComments = jobOfferCommentsText.Text;
                    }

                    if (IsJobDescriptorPresent)
                    {
                        var nullTerminatedText = new NullTerminatedText();
                        nullTerminatedText.Parse(data, ref byteIndex);
                        JobDescriptor = nullTerminatedText.Text;
                    }

                    if (IsPinVerificationOptionsPresent)
                    {
                        byte pinVerificationOption;
                        ReadBigEndian(data, ref byteIndex, out pinVerificationOption);

                        // Enum.IsDefined needs a value of the enum's underlying type, which is why
                        // the byte is widened to int first.
                        if (Enum.IsDefined(typeof(PinVerificationOption), (int)pinVerificationOption))
                        {
                            _PinVerificationOption = (PinVerificationOption)pinVerificationOption;
                        }

                        // The verification code is read even when the option byte was rejected, so
                        // the cursor still lands on the next field.
                        var verificationCodeText = new NullTerminatedText();
                        verificationCodeText.Parse(data, ref byteIndex);
                        VerificationCode = verificationCodeText.Text;
                    }

                    if (IsExtendedConditionsPresent)
                    {
                        var extendedConditionsText = new NullTerminatedText();
                        extendedConditionsText.Parse(data, ref byteIndex);
                        extendedConditions = extendedConditionsText.Text;
                    }

                    if (IsJobOfferDisplayExtendedConditionsPresent)
                    {
                        var jobOfferDisplayExtendedConditionsText = new NullTerminatedText();
                        jobOfferDisplayExtendedConditionsText.Parse(data, ref byteIndex);
                        jobOfferDisplayedExtendedConditions = jobOfferDisplayExtendedConditionsText.Text;
                    }

                    if (IsTariffTypePresent)
                    {
                        // Read high byte first into a ushort; it is the last field of the trailing
                        // section.
                        TariffType = (ushort)(data[byteIndex++] << 8 | data[byteIndex++]);
                    }
                }

                // Built even when the Conditions bit was absent; the arguments are then 0 and
                // null.
                JobConditions = new Conditions(conditions, extendedConditions);
                // For example, conditions 0b0110 and job-offer bits 0b0011 give 0b0010, so only
                // shared conditions are displayed.
                jobOfferConditions = jobOfferConditions & conditions;    // strips off any conditions that are not supposed to be shown on the driver screen
                JobOfferDisplayedConditions = new Conditions(jobOfferConditions, jobOfferDisplayedExtendedConditions);
            }
            catch (Exception ex)
            {
                // Prefers identifiers from jobData and falls back to what was parsed before the
                // failure. Fields set before the exception are left as they were.
                var jobIndex = jobData.JobIndex == 0 ? JobIndex : jobData.JobIndex;
                var jobNumber = jobData.JobNumber == 0 ? JobNumber : jobData.JobNumber;

                // The payload is logged as hex with its '-' separators turned into spaces,
                // together with the index and number.
                Logger.LogException(
                    "Job",
                    $"Error parsing job # {jobNumber} packet",
                    ex,
                    new Dictionary<string, object>
                    {
                        ["Data"] = new Dictionary<string, object>
                        {
                            ["JobIndex"] = jobIndex,
                            ["JobNumber"] = jobNumber,
                            ["Payload"] = Logger.BytesToHex(data).Replace("-", " ")
                        }
                    });

                // Failure is only signalled through the return value; no exception escapes this
                // method.
                return false;
            }

            // Reached only when every announced field was read without an exception. Trailing
            // bytes beyond the last field are not checked.
            return true;
        }

        /// <summary>
        /// Serializes into a MemoryStream and returns its bytes. ToStream adjusts the
        /// ContentBFlagPresent and POCTemplateDefaults bits on this instance as a side effect.
        /// </summary>
        public byte[] ToByte()
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                ToStream(memoryStream);
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Writes the JobPacket to a stream.
        /// </summary>
        /// <param name="stream"></param>
        private void ToStream(Stream stream)
        {
            // Mirrors TryParse field for field. The job index goes first, high byte before low
            // byte.
            stream.WriteByte((byte)(JobIndex >> 8 & 0xff));
            stream.WriteByte((byte)(JobIndex & 0xff));

            // The unscaled-location choice comes from AllowUnscaledMIF, which this type inherits
            // or implements and which TryParse does not consult.
            ScaledMIFWriter.WriteLocation(stream, _pickupMIF, AllowUnscaledMIF);
            
            MoreFlags rulesMoreFlags;

            // The rules bit is derived here so that it always matches whether a content-B word is
            // written. Any value of that bit set through JobRules is overwritten.
            if ((ulong)ContentBFlags != 0)
                _jobRules |= JobRulesFields.ContentBFlagPresent;
            else
                _jobRules &= ~JobRulesFields.ContentBFlagPresent;

            rulesMoreFlags = new MoreFlags((ulong)_jobRules);
            rulesMoreFlags.ToStream(stream);

            MoreFlags jobMoreFlags = new MoreFlags((ulong)_jobFlags);
            jobMoreFlags.ToStream(stream);

            // The POCTemplateDefaults bit follows the list, so an empty list never announces
            // defaults and a filled one always does.
            if (POCTemplateDefaults.Count > 0)
            {
                _contentFlags |= ContentFlagsFields.POCTemplateDefaults;
            }
            else
            {
                _contentFlags &= ~ContentFlagsFields.POCTemplateDefaults;
            }

            MoreFlags contentMoreFlags = new MoreFlags((ulong)_contentFlags);
            contentMoreFlags.ToStream(stream);

            // Writes the low 40 bits of StandardConditions as five bytes, matching the 5-byte
            // read.
            if ((ulong)(_contentFlags & ContentFlagsFields.Conditions) > 0)
            {
                stream.WriteByte((byte)(JobConditions.StandardConditions >> 32));
                stream.WriteByte((byte)(JobConditions.StandardConditions >> 24));
                stream.WriteByte((byte)(JobConditions.StandardConditions >> 16));
                stream.WriteByte((byte)(JobConditions.StandardConditions >> 8));
                stream.WriteByte((byte)JobConditions.StandardConditions);
            }

            if ((ulong)(_contentFlags & ContentFlagsFields.AccountName) > 0)
            {
                // Each text field is compressed with the current _cityID, which the receiver must
                // also use.
                CompressText(_cityID, _accountName, stream);
            }

            if ((ulong)(_contentFlags & ContentFlagsFields.AccountNumber) > 0)
            {
                CompressText(_cityID, _accountNumber, stream);
            }

            if ((ulong)(_contentFlags & ContentFlagsFields.OrderNumber) > 0)
            {
                CompressText(_cityID, _orderNumber, stream);
            }

            if ((ulong)(_contentFlags & ContentFlagsFields.JobNumber) > 0)
            {
                // The job number goes out as decimal text, which the parser turns back with
                // UInt64.TryParse.
                CompressText(_cityID, _jobNumber.ToString(), stream);
            }

            // This is the Price bit behind ContainsBasePrice; the cents are written big-endian as
            // four bytes.
            if ((ulong)(_contentFlags & ContentFlagsFields.Price) > 0)
            {
                stream.WriteByte((byte)(BasePriceCents >> 3 * 8));
                stream.WriteByte((byte)(BasePriceCents >> 2 * 8));
                stream.WriteByte((byte)(BasePriceCents >> 1 * 8));
                stream.WriteByte((byte)BasePriceCents);
            }

            if ((ulong)(_contentFlags & ContentFlagsFields.TariffNumber) > 0)
            {
                // Only the low byte is kept. Values above 255 lose their high bits before
                // Convert.ToByte sees them, so no overflow is raised.
                stream.WriteByte(Convert.ToByte(_tariffNumber & 0xff));
            }

            if ((ulong)(_contentFlags & ContentFlagsFields.TariffDetail) > 0)
            {
                stream.WriteByte((byte)(_tariffDetails >> 3 * 8));
                stream.WriteByte((byte)(_tariffDetails >> 2 * 8));
                stream.WriteByte((byte)(_tariffDetails >> 1 * 8));
                stream.WriteByte((byte)_tariffDetails);
            }

            if ((ulong)(_contentFlags & ContentFlagsFields.AccountPercentage) > 0)
            {
                stream.WriteByte((byte)(_accountPercentage >> 3 * 8));
                stream.WriteByte((byte)(_accountPercentage >> 2 * 8));
                stream.WriteByte((byte)(_accountPercentage >> 1 * 8));
                stream.WriteByte((byte)_accountPercentage);
            }

            if ((ulong)(_contentFlags & ContentFlagsFields.UserPercentage) > 0)
            {
                stream.WriteByte((byte)(_userPercentage >> 3 * 8));
                stream.WriteByte((byte)(_userPercentage >> 2 * 8));
                stream.WriteByte((byte)(_userPercentage >> 1 * 8));
                stream.WriteByte((byte)_userPercentage);
            }

            if ((ulong)(_contentFlags & ContentFlagsFields.MaxAccountCharge) > 0)
            {
                stream.WriteByte((byte)(_accountMaximum >> 3 * 8));
                stream.WriteByte((byte)(_accountMaximum >> 2 * 8));
                stream.WriteByte((byte)(_accountMaximum >> 1 * 8));
                stream.WriteByte((byte)_accountMaximum);
            }

            if ((ulong)(_contentFlags & ContentFlagsFields.ProductType) > 0)
            {
                CompressText(_cityID, _productType, stream);
            }

            if ((ulong)(_contentFlags & ContentFlagsFields.ServiceLevel) > 0)
            {
                CompressText(_cityID, _serviceLevel, stream);
            }

            if ((ulong)(_contentFlags & ContentFlagsFields.CustomerStatus) > 0)
            {
                CompressText(_cityID, _customerStatus, stream);
            }

            if ((ulong)(_contentFlags & ContentFlagsFields.MinutesToPickup) > 0)
            {
                stream.WriteByte((byte)(_minutesToPickup >> 3 * 8));
                stream.WriteByte((byte)(_minutesToPickup >> 2 * 8));
                stream.WriteByte((byte)(_minutesToPickup >> 1 * 8));
                stream.WriteByte((byte)_minutesToPickup);
            }

            if ((ulong)(_contentFlags & ContentFlagsFields.PaymentMethod) > 0)
            {
                CompressText(_cityID, _paymentMethod, stream);
            }

            if ((ulong)(_contentFlags & ContentFlagsFields.LegCount) > 0)
            {
                // The count is cast to a byte, so it wraps above 255 legs.
                stream.WriteByte((byte)JobLocations.Count);
            }

            // Writes every queued leg in queue order, each through its own ToStream.
            foreach (JobLocation jobLocation in JobLocations)
            {
                jobLocation.ToStream(stream);
            }

            // Truck to Mobile Optional Values
            if ((ulong)(_contentFlags & ContentFlagsFields.LegCount) > 0)
            {
                if ((ulong)(_contentFlags & ContentFlagsFields.FleetSequenceNumber) > 0)
                {
                    // The sequence number is cast to a byte, so only its low 8 bits are sent.
                    stream.WriteByte((byte)_fleetSequenceNumber);
                }

                if ((ulong)(_contentFlags & ContentFlagsFields.POCTemplateID) > 0)
                {
                    CompressText(_cityID, _pocTemplateID, stream);
                }

                if ((ulong)(_contentFlags & ContentFlagsFields.PayBackLevel) > 0)
                {
                    stream.WriteByte((byte)_payBackLevel);
                }

                if ((ulong)(_contentFlags & ContentFlagsFields.NumberOfRingBacks) > 0)
                {
                    stream.WriteByte((byte)_ringBacks);
                }

                if ((ulong)(_contentFlags & ContentFlagsFields.RejectPenaltyTime) > 0)
                {
                    // Integer division to 15-second units loses the remainder. For example, 70
                    // seconds becomes 4 and is read back as 60.
                    stream.WriteByte((byte)((_rejectPenaltySeconds / 15) >> 8));
                    stream.WriteByte((byte)((_rejectPenaltySeconds / 15)));
                }

                // Same bit as in TryParse: JobOfferStreetNumberHidden.
                if (((ulong)_contentFlags & 0x00800000) > 0)	// JobOfferStreetNumberHidden
                {
                    NullTerminatedText hiddenStreetNumberForJobOfferText = new NullTerminatedText(_hiddenStreetNumberForJobOffer);
                    hiddenStreetNumberForJobOfferText.ToStream(stream);
                }

                if (((ulong)_contentFlags & 0x01000000) > 0)
                {
                    ScaledMIFWriter.WriteLocation(stream, _lastDestinationMIF, AllowUnscaledMIF);
                }

                if (((ulong)_contentFlags & 0x02000000) > 0)
                {
                    // The high byte then the low byte of the short, matching the two reads in
                    // TryParse.
                    stream.WriteByte(Convert.ToByte((_lastDestinationAreaNumber >> 8) & 0xff));
                    stream.WriteByte(Convert.ToByte((_lastDestinationAreaNumber) & 0xff));
                }

                if ((ulong)(_contentFlags & ContentFlagsFields.JobOfferShowConditions) > 0)
                {
                    // Writes the displayed conditions as stored. TryParse masks them against the
                    // job conditions on the way in, not here.
                    stream.WriteByte((byte)(JobOfferDisplayedConditions.StandardConditions >> 32));
                    stream.WriteByte((byte)(JobOfferDisplayedConditions.StandardConditions >> 24));
                    stream.WriteByte((byte)(JobOfferDisplayedConditions.StandardConditions >> 16));
                    stream.WriteByte((byte)(JobOfferDisplayedConditions.StandardConditions >> 8));
                    stream.WriteByte((byte)JobOfferDisplayedConditions.StandardConditions);
                }

                if ((ulong)(_contentFlags & ContentFlagsFields.POCTemplateDefaults) > 0)
                {
                    // Count byte first, then each default, in list order.
                    stream.WriteByte((byte)POCTemplateDefaults.Count);
                    foreach (POCTemplateDefault POCDefaults in POCTemplateDefaults)
                    {
                        POCDefaults.ToStream(stream);
                    }
                }

                // This bit was just derived from ContentBFlags above, so the word is written
                // exactly when it is non-zero.
                if ((_jobRules & JobRulesFields.ContentBFlagPresent) != 0)
                {
                    MoreFlags contentBMoreFlags = new MoreFlags((ulong)ContentBFlags);
                    contentBMoreFlags.ToStream(stream);
                }

                if (IsRcciPresent)
                {
                    var rcciToken = new NullTerminatedText(RCCIToken);
                    rcciToken.ToStream(stream);

                    var rcciSecurityCode = new NullTerminatedText(RCCISecurityCode);
                    rcciSecurityCode.ToStream(stream);
                }

                // MeterFlags can only come from a parse, so this re-sends what was received when
                // the rule bit is still set.
                if ((_jobRules & JobRulesFields.MeterFlagPresent) != 0)
                {
                    MoreFlags meterMoreFlags = new MoreFlags((ulong)MeterFlags);
                    meterMoreFlags.ToStream(stream);
                }

                if ((_jobFlags & JobFlagsFields.PreferredService) != 0)
                {
                    // Three big-endian 4-byte fee fields, in the same order TryParse reads them.
                    for (int shifter = 3 * 8; shifter >= 0; shifter -= 8)
                    {
                        stream.WriteByte((byte)(_PreferredServiceNoJobFee_cents >> shifter));
                    }
                    for (int shifter = 3 * 8; shifter >= 0; shifter -= 8)
                    {
                        stream.WriteByte((byte)(_PreferredServiceCancellationFee_cents >> shifter));
                    }
                    for (int shifter = 3 * 8; shifter >= 0; shifter -= 8)
                    {
                        stream.WriteByte((byte)(_PreferredServiceMinimumFareFee_cents >> shifter));
                    }
                }
                if ((_jobFlags & JobFlagsFields.FixedTipPresent) != 0)
                {
                    for (int shifter = 3 * 8; shifter >= 0; shifter -= 8)
                    {
                        stream.WriteByte((byte)(_FixedTip_cents >> shifter));
                    }
                }
                if ((_jobFlags & JobFlagsFields.PercentageTipPresent) != 0)
                {
                    // Two bytes of hundredths of a percent, matching the 2-byte read.
                    for (int shifter = 8; shifter >= 0; shifter -= 8)
                    {
                        stream.WriteByte((byte)(_PercentageTip_hundredths >> shifter));
                    }
                }
                if ((ContentBFlags & ContentBFlagsFields.CreditCardProcessingFeePresent) != 0)
                {
                    // Fee is 4 bytes (only possible to express as cents anyway)
                    for (int shifter = 3 * 8; shifter >= 0; shifter -= 8)
                    {
                        stream.WriteByte((byte)(_CreditCardProcessingFee_cents >> shifter));
                    }
                }
                if ((ContentBFlags & ContentBFlagsFields.CreditCardProcessingPercentagePresent) != 0)
                {
                    // Hundredths of a percent as a 2 byte UInt
                    for (int shifter = 8; shifter >= 0; shifter -= 8)
                    {
                        stream.WriteByte((byte)(_CreditCardProcessingPercentage >> shifter));
                    }
                }
                if ((ContentBFlags & ContentBFlagsFields.CreditCardProcessingCapPresent) != 0)
                {
                    for (int shifter = 3 * 8; shifter >= 0; shifter -= 8)
                    {
                        stream.WriteByte((byte)(_CreditCardProcessingCap_cents >> shifter));
                    }
                }
                // The standard soft meter block is written by the tariff object itself; its layout
                // must match ParseStandardConfiguration.
                if (IsSoftMeterConfigPresent)
                {
                    SoftMeterTariff.ToStream(stream);
                }
                if (HasCustomerRating)
                {
                    stream.WriteByte(CustomerRating);
                    WriteBigEndian(stream, _numberOfReviews);
                }
                if (HasLocationEventMessages)
                {
                    stream.WriteByte(LocationEventsMessageListID);
                }

                if (HasOverrideJobAcceptTimePresent)
                {
                    // Keeps the reserved byte that TryParse skips, so later fields stay aligned.
                    stream.WriteByte(0x00); // Zero nibbles
                }

                if (HasKELAFields)
                {
                    // Important note for future protocol updates.
                    // If the logic here is updated, a similar check is implemented in the iOS client
                    // at approx line 27878.  Modify that method as well.

                    var kelaBookingReferenceText = new NullTerminatedText(KELAExternalBookingReference);
                    kelaBookingReferenceText.ToStream(stream);

                    var kelaRouteIdText = new NullTerminatedText(KELARouteId);
                    kelaRouteIdText.ToStream(stream);
                }

                if (IsSoftMeterConfigPresent && IsSoftMeterExtendedConfigPresent)
                {
                    // TryParse expects a ushort length before this block and skips to its end, so
                    // the bytes written here must start with that length.
                    SoftMeterTariff.SerializeExtendedConfiguration(stream, true);
                }

                if (IsSignOnGlassPresent)
                {
                    var signOnGlassURI = new NullTerminatedText(SignOnGlassUploadURI);
                    signOnGlassURI.ToStream(stream);
                }


                if (IsPickupAreaNumberPresent)
                {
                    // Each WriteBigEndian call writes the width of its argument's type, mirroring
                    // the matching ReadBigEndian in TryParse.
                    WriteBigEndian(stream, _pickupAreaNumber);
                }

                if (IsDebitCardProcessingFeePresent)
                {
                    WriteBigEndian(stream, _DebitCardProcessingFee_cents);
                }

                if (IsDebitCardProcessingPercentagePresent)
                {
                    WriteBigEndian(stream, _DebitCardProcessingPercentage);
                }

                if (IsDebitCardProcessingCapPresent)
                {
                    WriteBigEndian(stream, _DebitCardProcessingCap_cents);
                }

                if (IsWorkflowTypePresent)
                {
                    // The workflow goes out as a single byte cast from the enum.
                    WriteBigEndian(stream, (byte)_WorkflowType);
                }

                if (HasJobFlagsB)
                {
                    // Sent only while JobFlagsBPresent is set in the job flags; otherwise the B
                    // word is dropped.
                    MoreFlags jobFlagsBMoreFlags = new MoreFlags((ulong)_jobFlagsB);
                    jobFlagsBMoreFlags.ToStream(stream);
                }

                if (IsAbbreviatedJobPacket)
                {
                    var guidAbbreviation = new NullTerminatedText(AbbreviatedJobGUID);
                    guidAbbreviation.ToStream(stream);
                }

                if (IsDiscountOrPromotionPresent)
                {
                    var discountDescription = new NullTerminatedText(BookingPromotion.DiscountDescription);
                    discountDescription.ToStream(stream);

                    // The cast truncates. For example, 12.345 becomes 1234 hundredths and is read
                    // back as 12.34.
                    int percentage = (int)(BookingPromotion.Discount.Percentage * 100);
                    for (int shifter = 8; shifter >= 0; shifter -= 8)
                    {
                        stream.WriteByte((byte)(percentage >> shifter));
                    }

                    for (int shifter = 3 * 8; shifter >= 0; shifter -= 8)
                    {
                        stream.WriteByte((byte)(BookingPromotion.Discount.Value_cents >> shifter));
                    }

                    for (int shifter = 3 * 8; shifter >= 0; shifter -= 8)
                    {
                        stream.WriteByte((byte)(BookingPromotion.Discount.Maximum_cents >> shifter));
                    }

                    var promotionName = new NullTerminatedText(BookingPromotion.PromotionName);
                    promotionName.ToStream(stream);

                    // Same truncation as the discount percentage; it is followed by the two 4-byte
                    // cent amounts.
                    int promotionPercentage = (int)(BookingPromotion.Promotion.Percentage * 100);
                    for (int shifter = 8; shifter >= 0; shifter -= 8)
                    {
                        stream.WriteByte((byte)(promotionPercentage >> shifter));
                    }

                    for (int shifter = 3 * 8; shifter >= 0; shifter -= 8)
                    {
                        stream.WriteByte((byte)(BookingPromotion.Promotion.Value_cents >> shifter));
                    }

                    for (int shifter = 3 * 8; shifter >= 0; shifter -= 8)
                    {
                        stream.WriteByte((byte)(BookingPromotion.Promotion.Maximum_cents >> shifter));
                    }

                    var promotionCode = new NullTerminatedText(BookingPromotion.PromotionCode);
                    promotionCode.ToStream(stream);
                }

                if (IsJobOfferCommentsPresent)
                {
                    var jobOfferCommentsText = new NullTerminatedText(JobOfferComments);
                    jobOfferCommentsText.ToStream(stream);
                }

                if (IsJobDescriptorPresent)
                {
                    var jobDescriptor = new NullTerminatedText(JobDescriptor);
                    jobDescriptor.ToStream(stream);
                }

                if (IsPinVerificationOptionsPresent)
                {
                    // The option goes out as one byte, followed by the verification code string,
                    // matching the parse order.
                    WriteBigEndian(stream, (byte)_PinVerificationOption);

                    var verificationCodeText = new NullTerminatedText(VerificationCode);
                    verificationCodeText.ToStream(stream);
                }

                if (IsExtendedConditionsPresent)
                {
                    // Only the extended part of the job conditions is written here; the standard
                    // bits went out near the start under the Conditions flag.
                    var jobExtendedConditionsText = new NullTerminatedText(JobConditions.ExtendedConditionsString);
                    jobExtendedConditionsText.ToStream(stream);
                }

                if (IsJobOfferDisplayExtendedConditionsPresent)
                {
                    var jobOfferDisplayExtendedConditionsText = new NullTerminatedText(JobOfferDisplayedConditions.ExtendedConditionsString);
                    jobOfferDisplayExtendedConditionsText.ToStream(stream);
                }

                if (IsTariffTypePresent)
                {
                    // TariffType goes out high byte first, as TryParse reads it.
                    stream.WriteByte((byte)(TariffType >> 8));
                    stream.WriteByte((byte)TariffType);
                }
            }
        }

        /// <summary>
        /// Treats int.MinValue in PhysicalX as the marker for a location without coordinates; any
        /// other value counts as having one.
        /// </summary>
        public static bool LocationHasMIF(DispatchLocationData locationData)
        {
            return (locationData.PhysicalX != int.MinValue && locationData.PhysicalX != int.MinValue);
        }
    }
}
