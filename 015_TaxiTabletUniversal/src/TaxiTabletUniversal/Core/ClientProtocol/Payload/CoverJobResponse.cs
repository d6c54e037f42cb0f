/*
 * Decodes a compressed cover job offer from a byte array and exposes it as display-ready
 * properties, then lets the offer change over time through timed actions. Parse reads a fixed
 * header and the action list, then a flag word whose bits decide which optional fields follow and
 * in what order. After parsing, a caller polls RefreshActions, which fires every due action once
 * and updates the visibility flags, cover tolerances, grading and the show-cover area list. The
 * display properties read the parsed values together with the language, location and configuration
 * state in AppState. CityId must be set before Parse, because every address and text field is
 * decoded with it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Compression;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class CoverJobResponse : BaseCompressionPacket, IRequiresAllowUnScaledMIF
    {
        #region Nested type: Action

        /// <summary>
        /// A step the server schedules to run a fixed delay after the offer is parsed, such as
        /// widening cover or discarding the job.
        /// </summary>
        public class Action
        {
            /// <summary>
            /// The original delay, kept so ResetActionTime can re-arm the action from the current
            /// moment.
            /// </summary>
            public int _Seconds;
            /// <summary>
            /// Raw command byte; values of 128 and above carry an extra data byte in the packet.
            /// </summary>
            public short _Command;

            public DateTime ExecuteTime { get; set; } // UTC time

            /// <summary>
            /// Parameter for commands of 128 and above, for example the size step for
            /// IncreaseShowSize; it stays 0 for other commands.
            /// </summary>
            public byte Data { get; set; }

            // Only parameterised actions have data.
            public bool HasData
            {
                // The wire format reserves the high half of the command range for commands that
                // have a data byte, so Parse uses this to decide whether to read one more byte.
                get { return _Command >= 128; }
            }

            public ActionType Command { get { return (ActionType)_Command; } }

            /// <summary>
            /// Areas attached to a ShowCoverByAreas action while the packet is parsed, by matching
            /// its Data byte against a group id.
            /// </summary>
            public List<short> ShowCoverAreas;

            public Action(int seconds, short command)
            {
                _Seconds = seconds;
                _Command = command;
                // The delay counts from construction, which happens inside Parse, so each action's
                // clock starts when the packet is decoded.
                ExecuteTime = DateTime.UtcNow.AddSeconds(seconds);
                ShowCoverAreas = new List<short>();
            }

            /// <summary>
            /// Resets the action time to the original delay.
            /// </summary>
            public void ResetActionTime()
            {
                // Also re-arms an action that has already fired, because firing only parked its
                // time at DateTime.MaxValue.
                ExecuteTime = DateTime.UtcNow.AddSeconds(_Seconds);
            }
        }

        #endregion

        /// <summary>
        /// Commands of 128 and above match Action.HasData and are followed by a data byte on the
        /// wire.
        /// </summary>
        public enum ActionType : int
        {
            ShowCover = 1,
            AddPayBack1 = 2,
            AddPayBack2 = 3,
            AddPayBack3 = 4,
            GlobalShowCover = 5,
            ShowEngagedCars = 6,
            ShowAuctionJob = 7,
            Unused = 8,
            DiscardJob = 9,
            ShowDestination = 10,
            ClearShowCoverAreas = 11,
            IncreaseShowSize = 128,
            IncreaseGPSCatchment = 129,
            IncreasePriorityOfJob = 130,
            ShowCoverByAreas = 131,
        }

        /// <summary>
        /// The initial scalars convert the raw tolerance units read in Parse into meters; the
        /// increment scalars convert an action's data byte into meters in RefreshActions.
        /// </summary>
        private const short _AutoCoverInitalScalar = 50;
        private const short _ManualCoverInitalScalar = 50;
        private const short _AutoCoverIncrementScalar = 50;
        private const short _ManualCoverIncrementScalar = 50;

        /// <summary>
        /// Bits of the main flag word read in Parse; each Present bit means the matching optional
        /// field appears in the packet and must be read, in the order Parse uses.
        /// </summary>
        [Flags]
        private enum FieldFlag
        {
            PickupTimePresent = 1 << 0,
            DestinationPresent = 1 << 1,
            AuctionPricePresent = 1 << 2,
            RosterPresent = 1 << 3,
            ProductTypePresent = 1 << 4,
            ServiceLevelPresent = 1 << 5,
            IsPreBooking = 1 << 6,
            ShowRingBack = 1 << 7,
            ShowPayBack = 1 << 8,
            ShowDestination = 1 << 9,
            ShowAuction = 1 << 10,
            NumberOfPassengersPresent = 1 << 11,
            PaymentMethodPresent = 1 << 12,
            TimerOffsetPresent = 1 << 13,
            UnusableBit1 = 1 << 14,
            FleetSequenceNumberPresent = 1 << 15,
            DriverPointsPresent = 1 << 16,
            DestinationMIFPresent = 1 << 17,
            IsCustomerCallout = 1 << 18,
            //2 bits for DisplayPriority
            DisplayPriorityMask = 3 << 19,
            /// <summary>
            /// Used only as a shift count for DisplayPriority; it shares bits with other members
            /// and must not be tested as a flag.
            /// </summary>
            DisplayPriorityShift = 19,
            PickupPlaceNamePresent = 1 << 21,
            ProductCodePresent = 1 << 22,
            ServiceCodePresent = 1 << 23,
            PaymentCodePresent = 1 << 24,
            AdvancedRosterInfoPresent = 1 << 25,
            FixedPriceInfoPresent = 1 << 26,
            FieldFlagBPresent = 1 << 27,
            UnusableBit2 = 1 << 28,
        }

        /// <summary>
        /// Second flag word, read only when FieldFlagBPresent is set; Parse zeroes it otherwise, so
        /// every property that depends on it is false.
        /// </summary>
        private enum FieldFlagB
        {
            FixedTipPresent = 1 << 0,
            PercentageTipPresent = 1 << 1,
            RewardPlotPresent = 1 << 2,
            CustomerRatingPresent = 1 << 3,
            ShowCoverAreasPresent = 1 << 4,
            IgnoreIfDriverDestinationSet = 1 << 5,
            ExtendedConditionsPresent = 1 << 6,
        }

        private FieldFlag _fieldFlag;
        private FieldFlagB _fieldFlagB;
        private AdvancedRosterInfo _AdvancedRosterInfo;

        private string PickupSuburb
        {
            get
            {
                // Returns an empty string when there is no address, whereas DestinationSuburb
                // returns null; both results are acceptable to their callers.
                if (CompressedPickupAddress == null)
                    return "";
                return CompressedPickupAddress.Suburb;
            }
        }

        private string DestinationSuburb
        {
            get { return CompressedDestinationAddress?.Suburb; }
        }

        private string DestinationAreaName
        {
            get
            {
                AreaVector area;

                // An explicit destination area number takes precedence, and only when it is
                // missing or not configured is the area that contains the destination coordinates
                // used.
                if (HasDestinationArea
                    && AppState.ConfigModules.TryGetAreaVector(DestinationAreaNumber, out area))
                    return area.NumberAndName;

                if (HasDestinationMIF
                    && DestinationMIF.IsValidMIF()
                    && AppState.ConfigModules.TryGetAreaVector(DestinationMIF.ToLatLon(), out area, true))
                    return area.NumberAndName;

                // Null here drops out of DestinationText without leaving an extra separator.
                return null;
            }
        }

        public string DestinationText
        {
            get
            {
                var separator = ", ";

                // string.Join treats null as empty, and the trim removes the separator left
                // behind, so an area of "12 Central" with no suburb gives "12 Central", and a
                // suburb with no area gives just the suburb.
                return string.Join(separator, new[]
                {
                    DestinationAreaName,
                    DestinationSuburb
                }).Trim(new Char[] { ',', ' ' });
            }
        }

        public bool HasPickupArea
        {
            get { return PickupAreaNumber != -1; }
        }

        public bool HasDestinationArea
        {
            get { return DestinationAreaNumber != -1; }
        }

        public bool HasDateTime
        {
            get { return HasPickUpTime; }
        }

        public string NumberOfPassengersText
        {
            get { return HasNumberOfPassengers ? NumberOfPassenger.ToString() : ""; }
        }

        public TaxiTabletUniversal.Core.ClientProtocol.Configuration.Conditions JobConditions { get; set; } = new TaxiTabletUniversal.Core.ClientProtocol.Configuration.Conditions();

        public string PickupAddress
        {
            get
            {
                // Joins the place name and the formatted address, adding the comma only when both
                // parts are present.
                var addressComponents = new StringBuilder();

                if (HasPickupPlaceName && !string.IsNullOrWhiteSpace(PickupPlaceName))
                {
                    addressComponents.Append(PickupPlaceName);
                }

                var addressString = FormatAddress(CompressedPickupAddress);
                if (!string.IsNullOrWhiteSpace(addressString))
                {
                    if (addressComponents.Length > 0)
                        addressComponents.Append(", ");

                    addressComponents.Append(addressString);
                }

                return addressComponents.ToString();
            }
        }

        public int JobIndex { get; set;  }
        public bool ShowCover { get; set; }
        public bool ShowGlobalCover { get; set; }
        public bool ShowToEngagedCars { get; set; }
        public bool DiscardCoverJob { get; set; }

        public bool HasPaymentMethod { get { return (_fieldFlag & FieldFlag.PaymentMethodPresent) != 0; } }
        public bool HasDestination { get { return (_fieldFlag & FieldFlag.DestinationPresent) != 0; } }
        public bool HasAuctionPrice { get { return (_fieldFlag & FieldFlag.AuctionPricePresent) != 0; } }
        public bool HasNumberOfPassengers { get { return (_fieldFlag & FieldFlag.NumberOfPassengersPresent) != 0; } }
        public bool HasPickUpTime { get { return (_fieldFlag & FieldFlag.PickupTimePresent) != 0; } }
        public bool HasProductType { get { return (_fieldFlag & FieldFlag.ProductTypePresent) != 0; } }
        public bool HasRoster { get { return (_fieldFlag & FieldFlag.RosterPresent) != 0; } }
        public bool HasServiceLevel { get { return (_fieldFlag & FieldFlag.ServiceLevelPresent) != 0; } }
        public bool HasTimerOffset { get { return (_fieldFlag & FieldFlag.TimerOffsetPresent) != 0; } }
        public bool HasFleetSequenceNumber { get { return (_fieldFlag & FieldFlag.FleetSequenceNumberPresent) != 0; }}
        public bool HasDriverPoints { get { return (_fieldFlag & FieldFlag.DriverPointsPresent) != 0; } }
        public bool HasDestinationMIF { get { return (_fieldFlag & FieldFlag.DestinationMIFPresent) != 0; } }

        public bool RosterApplies
        {
            get
            {
                // A job with a roster applies when the vehicle passes the advanced or simple
                // roster check; a job with no roster applies only to a vehicle that is not on a
                // roster.
                return HasRoster
                        ? HasAdvancedRosterInfo
                            ? AppState.Vehicle.AdvancedRosterApplies(AdvancedRosterInformation, false)
                            : AppState.Vehicle.SimpleRosterApplies(RosterType, RosterDistrict)
                        : !AppState.Vehicle.OnRoster;

            }
        }

        public bool HasPickupPlaceName { get { return (_fieldFlag & FieldFlag.PickupPlaceNamePresent) != 0; } }
        public bool HasProductCode { get { return (_fieldFlag & FieldFlag.ProductCodePresent) != 0; } }
        public bool HasServiceCode { get { return (_fieldFlag & FieldFlag.ServiceCodePresent) != 0; } }
        public bool HasPaymentCode { get { return (_fieldFlag & FieldFlag.PaymentCodePresent) != 0; } }
        public bool HasAdvancedRosterInfo { get { return (_fieldFlag & FieldFlag.AdvancedRosterInfoPresent) != 0; } }
        public bool HasFixedPriceInfo { get { return (_fieldFlag & FieldFlag.FixedPriceInfoPresent) != 0; } }
        public bool HasFieldFlagB { get { return (_fieldFlag & FieldFlag.FieldFlagBPresent) != 0; } }

        public AdvancedRosterInfo AdvancedRosterInformation { get { return _AdvancedRosterInfo; } }
        /// <summary>
        /// ShowTip and the properties below first check HasFieldFlagB, so they remain false even if
        /// the second flag word holds stale bits.
        /// </summary>
        public bool ShowTip { get { return HasFieldFlagB && ( ( (_fieldFlagB & FieldFlagB.FixedTipPresent) != 0) || ((_fieldFlagB & FieldFlagB.PercentageTipPresent) != 0)); } }
        public bool HasFixedTip { get { return HasFieldFlagB && ((_fieldFlagB & FieldFlagB.FixedTipPresent) != 0); } }
        public bool HasPercentageTip { get { return HasFieldFlagB && ((_fieldFlagB & FieldFlagB.PercentageTipPresent) != 0); } }
        public bool HasRewardPlot { get { return HasFieldFlagB && ((_fieldFlagB & FieldFlagB.RewardPlotPresent) != 0); } }
        public bool HasCustomerRating { get { return HasFieldFlagB && ((_fieldFlagB & FieldFlagB.CustomerRatingPresent) != 0); } }
        public bool HasShowCoverAreas { get { return HasFieldFlagB && ((_fieldFlagB & FieldFlagB.ShowCoverAreasPresent) != 0); } }
        public bool IgnoreIfDriverDestinationSet { get { return HasFieldFlagB && ((_fieldFlagB & FieldFlagB.IgnoreIfDriverDestinationSet) != 0); } }
        public bool IsExtendedConditionsPresent { get { return HasFieldFlagB && ((_fieldFlagB & FieldFlagB.ExtendedConditionsPresent) != 0); } }

        public string PaymentMethod { get; private set; }
        public string ServiceLevel { get; private set; }
        public string ProductType { get; private set; }
        public int NumberOfPassenger { get; private set; }

        public bool IsPreBooking { get { return (_fieldFlag & FieldFlag.IsPreBooking) != 0; } }
        public bool ShowAuction { get { return (_fieldFlag & FieldFlag.ShowAuction) != 0; } }
        /// <summary>
        /// The flag alone does not show the pay-back; the decoded value must also be above zero.
        /// </summary>
        public bool ShowPayBack { get { return ((_fieldFlag & FieldFlag.ShowPayBack) != 0) && PayBack > 0; } }
        public bool ShowRingBack { get { return ((_fieldFlag & FieldFlag.ShowRingBack) != 0) && RingBack > 0; } }
        public bool IsCustomerCallout { get { return (_fieldFlag & FieldFlag.IsCustomerCallout) != 0; } }
        public short PickupAreaNumber { get; set; }
        public short DestinationAreaNumber { get; set; }
        public MIF Mif { get; set; }
        public double AutoCoverToleranceMeters { get; set; }
        public double ManualCoverToleranceMeters { get; set; }
        public short RingBack { get; private set; }
        public short PayBack { get; private set; }
        public byte Grading { get; private set; }
        public Action[] Actions { get; set; }
        /// <summary>
        /// Replaced rather than changed in place by RefreshActions, and read through
        /// ContainsShowCoverArea.
        /// </summary>
        private List<short> ShowCoverAreas = new List<short>();
        public CompressedAddress CompressedPickupAddress { get; set; }
        public CompressedAddress CompressedDestinationAddress { get; set; }

        /// <summary>
        /// Ratings are in half-star units out of 10 and startRating is the value just below each
        /// star, so with a rating of 5 stars one and two are full, star three (start 4) is half,
        /// and stars four and five are empty. Without a rating every star shows full.
        /// </summary>
        private string GetCustomerRatingImage(int startRating)
        {
            return HasCustomerRating
                ? (CustomerRating <= startRating) ? "res:gold_star_empty" : (CustomerRating == startRating + 1) ? "res:gold_star_half" : "res:gold_star_full"
                : "res:gold_star_full";
        }

        public string CustomerRatingImage1 { get { return GetCustomerRatingImage(0); } }

        public string CustomerRatingImage2 { get { return GetCustomerRatingImage(2); } }

        public string CustomerRatingImage3 { get { return GetCustomerRatingImage(4); } }

        public string CustomerRatingImage4 { get { return GetCustomerRatingImage(6); } }

        public string CustomerRatingImage5 { get { return GetCustomerRatingImage(8); } }

        public bool HasServiceLevelOrProductTypeOrPaymentMethod => HasServiceLevel || HasProductType || HasPaymentMethod;

        public bool HasServiceLevelOrProductType => HasServiceLevel || HasProductType;

        public string ProductTypeIconText => AppState.Language.Product_Abbreviation;

        public string ProductTypeText => HasProductType ? ProductType : "";

        public string ServiceLevelIconText => AppState.Language.Service_Abbreviation;

        public string ServiceLevelText => HasServiceLevel ? ServiceLevel : "";

        public string FleetNameIconText => AppState.Language.Fleet_Abbreviation;

        public string PaymentMethodIconText => AppState.Language.Payment_Abbreviation;

        public string ConditionsIconText => AppState.Language.Conditions_Abbreviation;

        public bool IsTimePresent => false;

        public bool IsNumberOfPassengersPresent => false;

        public bool IsPaymentCodePresent => false;

        // pickup time converted back to local time for viewing.
        public DateTime PickupDateTime { get; private set; }
        public string AuctionPrice { get; private set; }
        public RosterTypeEnum RosterType { get; private set; }
        public int RosterDistrict { get; private set; }
        public byte FleetSequenceNumber { get; private set; }

        public MIF DestinationMIF { get; private set; }
        public short DriverPoints { get; private set; }

        /// <summary>
        /// The two bits sitting at positions 19 and 20 give a priority from 0 to 3; for example, if
        /// bit 20 is set and bit 19 is clear, the result is 2.
        /// </summary>
        public int DisplayPriority => ((int)(_fieldFlag & FieldFlag.DisplayPriorityMask)) >> (int)FieldFlag.DisplayPriorityShift;
        public string PickupPlaceName { get; private set; }
        public string PaymentCode { get; private set; }
        public string ServiceCode { get; private set; }
        public string ProductCode { get; private set; }

        public ulong FixedPriceInCents { get; set; }
        public int FixedTipInCents { get; set; }
        public int FixedTipIn100OfPercent { get; set; }
        public byte CustomerRating { get; set; }
        public ushort NumberOfReviews { get; set; }

        /// <summary>
        /// Builds one line per part: the optional place name, the pickup street, the pickup suburb,
        /// then the destination street, ring-backs and auction price when present.
        /// </summary>
        public string JobOfferMessage
        {
            get
            {
                var messageBuilder = new StringBuilder();

                if (HasPickupPlaceName)
                {
                    messageBuilder.AppendLine(PickupPlaceName);
                }

                messageBuilder.AppendLine(StreetAddress(CompressedPickupAddress));
                messageBuilder.AppendLine(PickupSuburb);

                if (HasDestination)
                {
                    messageBuilder.AppendLine(StreetAddress(CompressedDestinationAddress));
                }

                if (ShowRingBack)
                {
                    messageBuilder.AppendLine("Ringbacks: " + RingBack);
                }

                if (HasAuctionPrice)
                {
                    messageBuilder.AppendLine(AuctionPrice);
                }

                return messageBuilder.ToString();
            }
        }

        public string FleetText
        {
            // FleetSequenceNumber is used directly as an index into the configured fleet settings.
            get { return HasFleetSequenceNumber ? AppState.ConfigModules.FleetsSettings[FleetSequenceNumber].FleetName : string.Empty; }
        }

        public string FleetCode
        {
            get { return HasFleetSequenceNumber ? AppState.ConfigModules.FleetsSettings[FleetSequenceNumber].FleetCode : string.Empty; }
        }

        public bool ShowFleetText => !String.IsNullOrEmpty(FleetText);
        public bool ShowFleetCode => !String.IsNullOrWhiteSpace(FleetCode);
        public bool ShowProductCode => !String.IsNullOrWhiteSpace(ProductCode);
        public bool ShowServiceCode => !String.IsNullOrWhiteSpace(ServiceCode);
        public bool ShowPaymentCode => !String.IsNullOrWhiteSpace(PaymentCode);

        public bool ShowRewardPlot => HasRewardPlot;

        public string RingBackText => ShowRingBack ? RingBack.ToString() : "";

        public string PayBackLevelText => ShowPayBack ? PayBack.ToString() : "";

        public bool ShowFixedPrice => HasFixedPriceInfo;

        public bool ShowDestination
        {
            get { return (_fieldFlag & FieldFlag.ShowDestination) != 0; }
            // Also set by the ShowDestination action, and the change notification lets bound views
            // update when that action fires.
            set
            {
                if (value)
                    _fieldFlag |= FieldFlag.ShowDestination;
                else
                    _fieldFlag &= ~FieldFlag.ShowDestination;
                RaisePropertyChanged(() => ShowDestination);
            }
        }

		public string TipText
		{
			get
			{
				// A fixed tip takes precedence over a percentage tip when both flags are set.
				if (HasFixedTip)
					return Money.CentsToCurrencyString(FixedTipInCents, AppState.CurrentCulture, false);
				else if (HasPercentageTip)
					return string.Format("{0:00%}", FixedTipIn100OfPercent / 10000d);
				else
					return "";
			}
		}

		public string FixedPriceText
        {
            get
            {
                if (ShowFixedPrice)
                    return Money.CentsToCurrencyString(FixedPriceInCents, AppState.CurrentCulture, false);
                else
                    return "";
            }
        }

        public string DestinationLabel { get { return AppState.Language.Destination; } }

        public string ToLabel { get { return AppState.Language.To; } }

        public int CityId
        {
            get
            {
                return _cityID;
            }
            set
            {
                // Parse reads this value for every address and text field it decodes, so it has to
                // be set before Parse is called.
                _cityID = value;
            }
        }

        public bool ShowDistanceToPickup
        {
            // The distance line is only shown when the pickup location decoded from the packet is
            // valid.
            get { return Mif.IsValidMIF(); }
        }

        public string FromPickupText
        {
            get { return AppState.Language.from_pickup; }
        }

        public string FromHereText
        {
            get { return AppState.Language.from_here; }
        }

        public string DistanceToPickupText
        {
            get
            {
                if (ShowDistanceToPickup)
                {
                    // Measures the straight-line distance from the vehicle's current GPS fix to
                    // the pickup, then formats it with the shared distance formatter.
                    GPSLocation currentGpsLocation = AppState.Location.Current.GpsLocation;
                    LatLon pickupLatLon = Mif.ToLatLon();
                    double distancMeters = LatLon.GetDistanceMeters(currentGpsLocation.Latitude,
                        currentGpsLocation.Longitude, pickupLatLon.Lat, pickupLatLon.Lon);

                    return FriendlyFormatter.SharedInstance.Format("distance", distancMeters);
                }
                return "";
            }
        }

        /// <summary>
        /// The Show…Line properties decide whether each row of the offer layout shows, by combining
        /// the item flags that row can contain.
        /// </summary>
        public bool ShowFleetIconPriceLine => HasFleetSequenceNumber || ShowRewardPlot || HasNumberOfPassengers || ShowPayBack || ShowRingBack || IsPreBooking || ShowFixedPrice || ShowTip;

        public bool ShowIconPriceLine => ShowRewardPlot || HasNumberOfPassengers || ShowPayBack || ShowRingBack || IsPreBooking || ShowFixedPrice || ShowTip;

        public bool ShowDistanceToPickupTimePriceLine => ShowDistanceToPickup || HasPickUpTime || ShowFixedPrice || ShowTip;

        public bool ShowDistanceToPickupTimeLine => ShowDistanceToPickup || HasPickUpTime;

        public bool ShowFleetConditionsProductServicePaymentLine => ShowFleetCode || ShowConditionsAliasesText ||  ShowProductCode || ShowServiceCode || ShowPaymentCode;

        public bool ShowFleetProductServicePaymentLine => ShowFleetCode || ShowProductCode || ShowServiceCode || ShowPaymentCode;

        public bool ShowIconsLine => ShowRewardPlot || HasNumberOfPassengers || ShowPayBack || ShowRingBack || IsPreBooking;

        public float BearingPickupToFinalDestination => MIF.BearingInDegrees(Mif, DestinationMIF);

        public string ConditionsText => String.Join(" / ", JobConditions.GetDescriptions(true));

        public string ConditionsAliasesText => String.Join(" / ", JobConditions.GetAliases(true));

        public bool ShowConditionsText => !string.IsNullOrWhiteSpace(ConditionsText);

        public bool ShowConditionsAliasesText => !string.IsNullOrWhiteSpace(ConditionsAliasesText);

        public string PriceInUppercaseText => AppState.Language.Price.ToUpper();

        public bool IsNotCondensedCoverJobLayout => !AppState.ConfigModules.VehicleSettings.CoverJobSettings.IsCondensedCoverJobLayout;

        public string PickupAreaText
        {
            get
            {
                AreaVector pickupArea;
                // Unlike DestinationAreaName, the pickup area comes from the pickup coordinates
                // alone and does not use PickupAreaNumber.
                if (Mif.IsValidMIF() && AppState.ConfigModules.TryGetAreaVector(Mif.ToLatLon(), out pickupArea, true))
                    return pickupArea.NumberAndName;

                return "";
            }
        }
        public string NumberOfReviewsText => HasCustomerRating ? NumberOfReviews.ToString() : "";

        public string LocalDateTime => PickupDateTime.ToString(AppState.Language.Cover_Advanced_Booking_Date_Format);

        public string LocalTime => PickupDateTime.ToString("HH:mm");

        private int _cityID = 1;

        /// <summary>
        /// Decodes a whole packet, starting at the first byte.
        /// </summary>
        public void Parse(byte[] data)
        {
            int index = 0;
            this.Parse(data, ref index);
        }

        /// <summary>
        /// Meant to be polled: each action whose time has come runs once and is then parked at
        /// DateTime.MaxValue so later calls skip it. Returns true if any action ran, so the caller
        /// knows the offer state has changed.
        /// </summary>
        public bool RefreshActions()
        {
            bool modified = false;

            if (Actions != null)
            {
                var now = DateTime.UtcNow;

                // Actions run in array order, so if several fall due in one call a later one wins;
                // for example, ClearShowCoverAreas followed by ShowCoverByAreas leaves the areas
                // of the second one.
                foreach (var action in Actions)
                {
                    if (action != null && action.ExecuteTime <= now)
                    {
                        modified = true;
                        action.ExecuteTime = DateTime.MaxValue;

                        switch (action.Command)
                        {
                            case ActionType.AddPayBack1:
                            case ActionType.AddPayBack2:
                            case ActionType.AddPayBack3:
                                break;
                            case ActionType.ShowCover:
                                ShowCover = true;
                                break;
                            case ActionType.GlobalShowCover:
                                ShowGlobalCover = true;
                                break;
                            case ActionType.ShowEngagedCars:
                                ShowToEngagedCars = true;
                                break;
                            case ActionType.ShowAuctionJob:
                                break;
                            case ActionType.Unused:
                                break;
                            case ActionType.DiscardJob:
                                DiscardCoverJob = true;
                                break;
                            case ActionType.ShowDestination:
                                ShowDestination = true;
                                break;
                            case ActionType.IncreaseShowSize:
                                // The data byte is scaled into meters, so a data byte of 3 adds
                                // 150 meters to the manual cover tolerance.
                                ManualCoverToleranceMeters += (action.Data * _ManualCoverIncrementScalar);
                                break;
                            case ActionType.IncreaseGPSCatchment:
                                AutoCoverToleranceMeters += (action.Data * _AutoCoverIncrementScalar);
                                break;
                            case ActionType.IncreasePriorityOfJob:
                                // Adds the data byte and clamps the result at the byte limit, so a
                                // grading of 250 raised by 10 ends at 255 and does not wrap
                                // around.
                                Grading = (byte)Math.Min(255, Grading + action.Data);
                                break;
                            case ActionType.ClearShowCoverAreas:
                                ShowCoverAreas = new List<short>();
                                break;
                            case ActionType.ShowCoverByAreas:
                                // Copies the action's list so that later changes to the action do
                                // not change the job's cover areas.
                                ShowCoverAreas = action.ShowCoverAreas.ToArray().ToList();
                                break;
                        }
                    }
                }
            }

            return modified;
        }

        /// <summary>
        /// Requires Actions to be set, as it is after Parse. Each discard action then fires again
        /// after its full original delay, counted from this call.
        /// </summary>
        public void ResetDiscardJobActionTimers()
        {
            var discardJobActions = Actions.Where(a => a.Command == ActionType.DiscardJob);

            foreach (var action in discardJobActions)
            {
                action.ResetActionTime();
            }
        }

        public bool ContainsShowCoverArea(short areaNumber)
        {
            return ShowCoverAreas.Contains(areaNumber);
        }

        public LatLon GetLatLon()
        {
            return Mif.ToLatLon();
        }

        /// <summary>
        /// Reads the fields in the exact order of the wire format and moves byteIndex past each
        /// one. Every optional read depends on the flags read before it, so reading one field in
        /// the wrong order or with the wrong size misaligns every later field.
        /// </summary>
        private void Parse(byte[] data, ref int byteIndex)
        {
        
            // The job index is a 16-bit big-endian value spread over two bytes.
            JobIndex = Convert.ToInt32(((data[byteIndex++] << 8) & 0xFF00));
            JobIndex += Convert.ToInt32(data[byteIndex++]);

            int packedAreas = 0;

            // Builds a 24-bit big-endian value from three bytes, with the pickup area in the top
            // 12 bits and the destination area in the bottom 12. For example, bytes 0x01 0x20 0x05
            // give pickup 18 and destination 5.
            for (int i = 2; i >= 0; i--)
            {
                packedAreas |= data[byteIndex++] << (i*8);
            }
            PickupAreaNumber = (short)((packedAreas >> 12) & 0xFFF);
            DestinationAreaNumber = (short)(packedAreas & 0xFFF);

            Mif = ScaledMIFReader.ReadLocation(data, ref byteIndex, AppState.Location.RefLatLon, AppState.Location.MultLatLon);

            // Each tolerance is a signed 16-bit big-endian value in units of the initial scalar,
            // so bytes 0x00 0x04 give 200 meters.
            short tmpAutoToleranceMeters = (short)(((data[byteIndex++] & 0xFF) << 8) | (data[byteIndex++] & 0xFF));
            short tmpManualToleranceMeters = (short)(((data[byteIndex++] & 0xFF) << 8) | (data[byteIndex++] & 0xFF));

            AutoCoverToleranceMeters = tmpAutoToleranceMeters * _AutoCoverInitalScalar;
            ManualCoverToleranceMeters = tmpManualToleranceMeters * _ManualCoverInitalScalar;

            ulong tmpPickUpTimeTicks = 0;
            string conditionAliases = null;
            // Five bytes form a 40-bit big-endian value, which is passed unchanged to the
            // Conditions constructor at the end of Parse.
            for (int i = 5; i >= 1; i--)
            {
                tmpPickUpTimeTicks |= ((ulong)Convert.ToUInt64(data[byteIndex++]) << (i - 1) * 8);
            }

            // One byte holds two 4-bit values: 0x32 gives 3 ring-backs and a pay-back of 2, so
            // each can range from 0 to 15.
            RingBack = (short)((data[byteIndex] & 0xF0) >> 4);
            PayBack = (short)(data[byteIndex++] & 0xF);
            Grading = data[byteIndex++];

            // Action data.
            var actionCount = Convert.ToInt32(data[byteIndex++]);
            Actions = new Action[actionCount];
            for (int i = 0; i < Actions.Length; i++)
            {
                // Delays are sent in 15-second steps, so a byte of 4 means the action fires 60
                // seconds after parsing.
                int seconds = data[byteIndex++] * 15;
                short command = data[byteIndex++];
                Actions[i] = new Action(seconds, command);
                // Perform any extra command processing
                if (Actions[i].HasData)
                {
                    // Only commands of 128 and above have this data byte; for any other command,
                    // the next byte is already the start of the next action.
                    Actions[i].Data = data[byteIndex++];
                }
            }

            int flag;
            // The flag word is read by an inherited helper and decides which of the optional
            // blocks below are present.
            ReadBigEndianMoreFlag(data, ref byteIndex, out flag);
            _fieldFlag = (FieldFlag)flag;

            if (HasRoster)
            {
                var rosterData = (byte)data[byteIndex++];
                // The low two bits hold the roster type and the remaining six hold the district,
                // so 0x0D means type 1, district 3.
                RosterType = (RosterTypeEnum)(rosterData & 0x03);
                RosterDistrict = rosterData >> 2;
            }

            if (HasTimerOffset)
                byteIndex += 2; // TimeOffsetLow, TimeOffSetHigh unused

            if (HasPickUpTime)
            {
                var unspecInstant = DateTimeEncoder.Decompress(data, ref byteIndex);
                // The decoded instant is treated as UTC and converted to local time for display.
                var utcInstant = DateTime.SpecifyKind(unspecInstant, DateTimeKind.Utc);
                PickupDateTime = utcInstant.ToLocalTime();
            }

            CompressedPickupAddress = new CompressedAddress(AppState.ConfigModules.CompressionCodes) { CityID = _cityID };
            // The pickup address is always present, so it is read without checking any flag.
            CompressedPickupAddress.Decompress(data, ref byteIndex);

            // The destination object is created even when no destination is sent, so
            // CompressedDestinationAddress is never null after Parse.
            CompressedDestinationAddress = new CompressedAddress(AppState.ConfigModules.CompressionCodes) { CityID = _cityID };
            if (HasDestination)
            {
                CompressedDestinationAddress.Decompress(data, ref byteIndex);
            }

            if (HasAuctionPrice)
                AuctionPrice = DecompressText(_cityID, data, ref byteIndex);

            if (HasProductType)
                ProductType = DecompressText(_cityID, data, ref byteIndex);
            if (HasServiceLevel)
                ServiceLevel = DecompressText(_cityID, data, ref byteIndex);
            if (HasNumberOfPassengers)
                NumberOfPassenger = (int)data[byteIndex++];
            if (HasPaymentMethod)
                PaymentMethod = DecompressText(_cityID, data, ref byteIndex);
            if (HasFleetSequenceNumber)
                FleetSequenceNumber = (byte)data[byteIndex++];
            if (HasDriverPoints)
                DriverPoints = (short)((data[byteIndex++] << 8) | data[byteIndex++]);
            if (HasDestinationMIF)
                DestinationMIF = ScaledMIFReader.ReadLocation(data, ref byteIndex, AppState.Location.RefLatLon, AppState.Location.MultLatLon);

            // skip 6 bytes of unused priority bits
            byteIndex += 6;

            if (HasPickupPlaceName)
                PickupPlaceName = DecompressText(_cityID, data, ref byteIndex);
            if (HasProductCode)
                ProductCode = DecompressText(_cityID, data, ref byteIndex);
            if (HasServiceCode)
                ServiceCode = DecompressText(_cityID, data, ref byteIndex);
            if (HasPaymentCode)
                PaymentCode = DecompressText(_cityID, data, ref byteIndex);

            if (HasAdvancedRosterInfo)
            {
                ReadBigEndianMoreFlag(data, ref byteIndex, out flag);
                this._AdvancedRosterInfo.RosterFlag = (RosterFlags)flag;
                // The advanced roster check works on the pickup area, which is copied in from the
                // header.
                this._AdvancedRosterInfo.AreaNumber = PickupAreaNumber;
            }

            if (HasFixedPriceInfo)
            {
                FixedPriceInCents = 0;
                // The fixed price is a 32-bit big-endian value in cents, so bytes 0x00 0x00 0x04
                // 0xD2 give 1234 cents.
                for (int i = 3; i >= 0; i--)
                {
                    FixedPriceInCents |= ((ulong)Convert.ToUInt64(data[byteIndex++]) << (i * 8));
                }
            }

            if (HasFieldFlagB)
            {
                ReadBigEndianMoreFlag(data, ref byteIndex, out flag);
                _fieldFlagB = (FieldFlagB)flag;
            }
            else
                _fieldFlagB = (FieldFlagB)0;

            if (HasFixedTip)
            {
                Read16BitBigEndianMoreFlag(data, ref byteIndex, out flag);
                FixedTipInCents = flag;
            }
            if (HasPercentageTip)
            {
                Read16BitBigEndianMoreFlag(data, ref byteIndex, out flag);
                FixedTipIn100OfPercent = flag;
            }

            if (HasCustomerRating)
            {
                CustomerRating = data[byteIndex++];
                // The rating is a single byte, followed by a 16-bit big-endian count of reviews.
                NumberOfReviews = (ushort)(Convert.ToUInt16(data[byteIndex++]) << 8 | Convert.ToUInt16(data[byteIndex++]));
            }

            if (HasShowCoverAreas)
            {
                byte showCoverActionId = 0;
                byte number = 0;
                byte nbrOfAreas;
                // The data is made of groups: each group has an action id byte and an area count
                // byte, followed by that many 16-bit area numbers.
                ReadBigEndian(data, ref byteIndex, out nbrOfAreas);
                for (int i = 0; i < nbrOfAreas; i++)
                {
                    ReadBigEndian(data, ref byteIndex, out showCoverActionId);
                    ReadBigEndian(data, ref byteIndex, out number);
                    // A group belongs to the ShowCoverByAreas action whose data byte equals the
                    // group id. This works because Actions were parsed earlier in the packet.
                    var action = this.Actions.Where(x => x.Command == ActionType.ShowCoverByAreas && x.Data == showCoverActionId).FirstOrDefault();
                    for (int j = 0; j < number; j++)
                    {
                        short areaNumber;
                        // Area numbers are read even when no action matches the group, so that
                        // byteIndex stays aligned for the fields after it.
                        ReadBigEndian(data, ref byteIndex, out areaNumber);
                        if (action != null)
                            action.ShowCoverAreas.Add(areaNumber);
                    }
                }
            }

            if (IsExtendedConditionsPresent)
            {
                var x = new NullTerminatedText();
                x.Parse(data, ref byteIndex);
                conditionAliases = x.Text;
            }

            // Created on every parse, including when no extended conditions were sent, in which
            // case the aliases are passed as null.
            JobConditions = new Configuration.Conditions(tmpPickUpTimeTicks, conditionAliases);
        }

        private string FormatAddress(CompressedAddress compressedAddress)
        {
            // Returns an empty string for a missing address, which PickupAddress treats as absent
            // and skips.
            return compressedAddress == null ? "" : compressedAddress.ToString(true, false);
        }
    
        private string StreetAddress(CompressedAddress compressedAddress)
        {
            // Gives only the street part, which JobOfferMessage pairs with a separate suburb line.
            return compressedAddress == null ? "" : compressedAddress.ToStreetString(true);
        }
    }
}
