/*
 * Decodes a dispatched job-offer packet from a byte buffer and exposes its fields as display-ready
 * text and flags for the tablet. Parse reads a fixed header first, then a variable-length
 * field-flag word, and its bits decide which optional sections follow, always in one fixed order.
 * The Has/Show properties test the same flag words, so they are only meaningful after Parse has
 * run. Decoding and display both draw on shared AppState: the location reference, configuration
 * modules, language strings and the vehicle's roster state. Set CityId before calling Parse,
 * because the address and text decoders read it during parsing.
 */
using System;
using System.Text;
using TaxiTabletUniversal.Core.ClientProtocol.Compression;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Shared;


namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class DispatchRingResponse : BaseCompressionPacket, IRequiresAllowUnScaledMIF
    {
        private const short _AutoCoverInitalScalar = 50;
        private const short _ManualCoverInitalScalar = 50;
        private const short _AutoCoverIncrementScalar = 50;
        private const short _ManualCoverIncrementScalar = 50;

        /// <summary>
        /// Set only by Parse; every Has/Show property masks this value, so before parsing they all
        /// read as false because the enum defaults to zero.
        /// </summary>
        private FieldFlag _fieldFlag;
        private FieldFlagB _fieldFlagB;
        /// <summary>
        /// Filled by Parse only when AdvancedRosterInfoPresent is set; RosterApplies hands it to
        /// the vehicle check.
        /// </summary>
        private AdvancedRosterInfo _AdvancedRosterInfo;

        #region TaxiTab Vars

        private string PickupSuburb
        {
            get
            {
                // Yields an empty string rather than null when there is no pickup address or no
                // suburb.
                return (CompressedPickupAddress == null ? "" : CompressedPickupAddress.Suburb ?? "");
            }
        }
        private string DestinationSuburb
        {
            get
            {
                return (CompressedDestinationAddress == null ? null : CompressedDestinationAddress.Suburb);
            }
        }
        private string DestinationAreaName
        {
            get
            {
                // The numeric destination area is preferred; only when that lookup fails is the
                // area found from the destination location, if one was sent and it is valid.
                if (HasDestinationArea && AppState.ConfigModules.TryGetAreaVector((int)DestinationAreaNumber, out var area))
                {
                    return area.NumberAndName;
                }
                else
                {
                    if (HasDestinationMIF && DestinationMIF.IsValidMIF() && AppState.ConfigModules.TryGetAreaVector(DestinationMIF.ToLatLon(), out area, true))
                    {
                        return area.NumberAndName;
                    }
                }
                return null;
            }
        }
        public string DestinationText
        {
            get
            {
                string separator = ", ";
                // string.Join treats null parts as empty, and Trim strips the dangling separator;
                // for example, a null area with suburb "Eastside" gives ", Eastside", which trims
                // to "Eastside".
                string[] parts = { DestinationAreaName, DestinationSuburb };
                return (string.Join(separator, parts)).Trim(new char[] { ',', ' ' });
            }
        }

        public string PickupAddress
        {
            get
            {
                var pickup = FormatAddress(CompressedPickupAddress);
                // A non-empty place name is put in front, giving "PlaceName, formatted address".
                if (HasPickupPlaceName && PickupPlaceName.Length > 0)
                    pickup = PickupPlaceName + ", " + pickup;
                return pickup;
            }
        }

        public bool HasServiceOrProductType => HasServiceType || HasProductType;

        public string ServiceTypeIconText => AppState.Language.Service_Abbreviation;

        /// <summary>
        /// Fixed to false, so HasServiceOrProductType depends only on HasProductType.
        /// </summary>
        public bool HasServiceType => false;
        public string ServiceTypeText => "";

        public string ProductTypeText => HasProductType ? ProductType : "";

        public int JobIndex { get; set; }

        public bool ShowCover { get; set; }
        public bool ShowGlobalCover { get; set; }

        /// <summary>
        /// Each of these properties tests one presence or display bit of the primary field-flag
        /// word read by Parse.
        /// </summary>
        public bool HasPaymentMethod => ((_fieldFlag & FieldFlag.PaymentMethodPresent) > 0);

        public bool HasDestination => ((_fieldFlag & FieldFlag.DestinationPresent) > 0);
        public bool HasAuctionPrice => ((_fieldFlag & FieldFlag.AuctionPricePresent) > 0);

        public bool HasNumberOfPassengers => ((_fieldFlag & FieldFlag.NumberOfPassengersPresent) > 0);
        public bool HasPickUpTime => ((_fieldFlag & FieldFlag.PickupTimePresent) > 0);

        public bool HasProductType => ((_fieldFlag & FieldFlag.ProductTypePresent) > 0);

        public bool HasRoster => ((_fieldFlag & FieldFlag.RosterPresent) > 0);
        public bool HasServiceLevel => ((_fieldFlag & FieldFlag.ServiceLevelPresent) > 0);

        public bool HasTimerOffset => ((_fieldFlag & FieldFlag.TimerOffsetPresent) > 0);

        public bool HasFleetSequenceNumber => ((_fieldFlag & FieldFlag.FleetSequenceNumberPresent) > 0);

        public bool HasDriverPoints => ((_fieldFlag & FieldFlag.DriverPointsPresent) > 0);

        public bool HasDestinationMIF => ((_fieldFlag & FieldFlag.DestinationMIFPresent) > 0);

        public bool HasPickupPlaceName => ((_fieldFlag & FieldFlag.PickupPlaceNamePresent) > 0);
        public bool ShowDestination => ((_fieldFlag & FieldFlag.ShowDestination) > 0);

        public bool HasProductCode => ((_fieldFlag & FieldFlag.ProductCodePresent) > 0);
        public bool HasServiceCode => ((_fieldFlag & FieldFlag.ServiceCodePresent) > 0);
        public bool HasPaymentCode => ((_fieldFlag & FieldFlag.PaymentCodePresent) > 0);

        public bool HasAdvancedRosterInfo => ((_fieldFlag & FieldFlag.AdvancedRosterInfoPresent) > 0);
        public bool HasFixedPriceInfo => ((_fieldFlag & FieldFlag.FixedPriceInfoPresent) > 0);

        public bool HasFieldFlagB => ((_fieldFlag & FieldFlag.FieldFlagBPresent) > 0);
        /// <summary>
        /// Extended conditions count only when the secondary flag word was sent at all; otherwise
        /// the secondary bits are ignored.
        /// </summary>
        public bool IsExtendedConditionsPresent => (HasFieldFlagB && ((_fieldFlagB & FieldFlagB.ExtendedConditionsPresent) > 0));

        public AdvancedRosterInfo AdvancedRosterInformation => _AdvancedRosterInfo;

        /// <summary>
        /// When the job carries roster data, the advanced roster info takes precedence over the
        /// simple type and district. A job without roster data applies only to a vehicle that is
        /// not on a roster.
        /// </summary>
        public bool RosterApplies
        {
            get
            {
                if (HasRoster)
                {
                    if (HasAdvancedRosterInfo)
                        return AppState.Vehicle.AdvancedRosterApplies(AdvancedRosterInformation, false);
                    else
                        return AppState.Vehicle.SimpleRosterApplies(RosterType, RosterDistrict);
                }
                else
                    return !AppState.Vehicle.OnRoster;
            }
        }
        public bool ShowTip
        {
            // True when either a fixed or a percentage tip bit is set in the secondary flags.
            get { return (HasFieldFlagB && (((_fieldFlagB & FieldFlagB.FixedTipPresent) > 0) || ((_fieldFlagB & FieldFlagB.PercentageTipPresent) > 0))); }
        }

        public bool HasFixedTip => (HasFieldFlagB && (_fieldFlagB & FieldFlagB.FixedTipPresent) > 0);
        public bool HasPercentageTip => (HasFieldFlagB && (_fieldFlagB & FieldFlagB.PercentageTipPresent) > 0);
        public bool HasRewardPlot => (HasFieldFlagB && (_fieldFlagB & FieldFlagB.RewardPlotPresent) > 0);
        public bool HasCustomerRating => (HasFieldFlagB && (_fieldFlagB & FieldFlagB.CustomerRatingPresent) > 0);
        public bool IgnoreIfDriverDestinationSet => (HasFieldFlagB && (_fieldFlagB & FieldFlagB.IgnoreIfDriverDestinationSet) > 0);

        public string PaymentMethod { get; private set; }

        public string ServiceLevel { get; private set; }
        public string ProductType { get; private set; }

        public int NumberOfPassenger { get; private set; }

        public bool IsPreBooking => ((_fieldFlag & FieldFlag.IsPreBooking) > 0);

        public bool ShowAuction => ((_fieldFlag & FieldFlag.ShowAuction) > 0);

        /// <summary>
        /// Needs both the display bit and a non-zero parsed value, so a zero nibble hides the pay
        /// back even when the bit is set.
        /// </summary>
        public bool ShowPayBack => ((_fieldFlag & FieldFlag.ShowPayBack) > 0 && PayBack > 0);

        public bool ShowRingBack => ((_fieldFlag & FieldFlag.ShowRingBack) > 0 && RingBack > 0);

        public bool IsCustomerCallout => ((_fieldFlag & FieldFlag.IsCustomerCallout) > 0);

        public short PickupAreaNumber { get; set; }
        public short DestinationAreaNumber { get; set; }
        public MIF Mif { get; set; }
        public double ToleranceMeters { get; set; }
        public Conditions JobConditions { get; set; }

        /// <summary>
        /// Maximum ring backs for the job
        /// </summary>
        public short RingBack { get; set; }

        /// <summary>
        /// Pay back level for the job
        /// </summary>
        public short PayBack { get; set; }

        public short Grading { get; set; }

        public int DisplayTimerSec { get; set; }

        public short DriverAcceptPercentageFilter { get; set; }
        public short DriverReliabilityRatingFilter { get; set; }

        public short DriverStarRatingFilter { get; set; }


        public CompressedAddress CompressedPickupAddress { get; set; }

        public CompressedAddress CompressedDestinationAddress { get; set; }

        /// <summary>
        /// Defaults to 1 and is copied into both addresses and passed to every DecompressText call
        /// during Parse.
        /// </summary>
        private int _cityID = 1;

        /// <summary>
        /// The rating is in half stars from 0 to 10. Star n is empty when the rating is at or below its
        /// start and half when it equals the start plus one, so a rating of 5 gives two full stars,
        /// a half third star, then empty for the rest. Without a rating, every star is full.
        /// </summary>
        private string GetCustomerRatingImage(int startRating)
        {
            if (HasCustomerRating)
            {
                if (CustomerRating <= startRating)
                    return "res:gold_star_empty";
                if (CustomerRating == startRating + 1)
                    return "res:gold_star_half";
            }
            return "res:gold_star_full";
        }
        /// <summary>
        /// The thresholds step by two half-stars; for example, a rating of 7 gives three full
        /// stars, a half fourth star (7 equals 6 + 1) and an empty fifth star.
        /// </summary>
        public string CustomerRatingImage1 => GetCustomerRatingImage(0);
        public string CustomerRatingImage2 => GetCustomerRatingImage(2);
        public string CustomerRatingImage3 => GetCustomerRatingImage(4);
        public string CustomerRatingImage4 => GetCustomerRatingImage(6);
        public string CustomerRatingImage5 => GetCustomerRatingImage(8);


        #endregion

        public string ProductTypeIconText => AppState.Language.Product_Abbreviation;

        /// <summary>
        /// These report fixed values no matter what the parsed flags say; the flag-backed
        /// counterparts are HasPickUpTime, HasNumberOfPassengers and the Has…Code properties.
        /// </summary>
        public bool IsTimePresent => false;
        /// <summary>
        /// An area number of -1 means no area.
        /// </summary>
        public bool HasPickupArea => (PickupAreaNumber != -1);
        public bool HasDestinationArea => (DestinationAreaNumber != -1);
        public bool IsNumberOfPassengersPresent => false;
        public bool IsProductCodePresent => false;
        public bool IsServiceCodePresent => false;
        public bool IsPaymentCodePresent => false;
        public DateTime PickupDateTime { get; private set; }
        public string AuctionPrice { get; private set; }
        public RosterTypeEnum RosterType { get; private set; }
        // If this parameter is set to zero, this job will not be based on your roster district.
        // Otherwise it indicates the roster district and only drivers with that roster district can accept the job.
        public int RosterDistrict { get; private set; }
        public byte FleetSequenceNumber { get; private set; }
        public MIF DestinationMIF { get; private set; }
        public short DriverPoints { get; private set; }
        /// <summary>
        /// The priority is stored in two flag bits rather than as separate flags; for example,
        /// flags containing 0x100000 give (0x100000 &gt;&gt; 19) = 2, so the range is 0 to 3.
        /// </summary>
        public int DisplayPriority => (int)(_fieldFlag & FieldFlag.DisplayPriorityMask) >> (int)FieldFlag.DisplayPriorityShift;
        public string PickupPlaceName { get; private set; }
        public string PaymentCode { get; private set; }
        public string ServiceCode { get; private set; }
        public string ProductCode { get; private set; }
        public ushort RosterFlags { get; private set; }
        public UInt64 FixedPriceInCents { get; set; }
        public int FixedTipInCents { get; set; }
        public int FixedTipIn100OfPercent { get; set; }
        public byte CustomerRating { get; set; }
        public UInt16 NumberOfReviews { get; set; }

        /// <summary>
        /// Builds a multi-line summary. The pickup street and suburb lines are always added, even
        /// when empty, so the message can contain blank lines; the destination, ring backs and
        /// auction price lines are added only when their flags are set.
        /// </summary>
        public string JobOfferMessage
        {
            get
            {
                var msg = new StringBuilder();

                if (HasPickupPlaceName)
                    msg.AppendLine(PickupPlaceName);

                msg.AppendLine(StreetAddress(CompressedPickupAddress));
                msg.AppendLine(PickupSuburb);

                if (HasDestination)
                    msg.AppendLine(StreetAddress(CompressedDestinationAddress));

                if (ShowRingBack)
                    msg.AppendLine("Ringbacks: " + RingBack);

                if (HasAuctionPrice)
                    msg.AppendLine(AuctionPrice);

                return msg.ToString();
            }
        }

        /// <summary>
        /// Looks up the fleet name in the configured fleet settings, using the parsed sequence
        /// number as the index.
        /// </summary>
        public string FleetText => HasFleetSequenceNumber ? AppState.ConfigModules.FleetsSettings[FleetSequenceNumber].FleetName : "";

        public bool ShowRewardPlot => HasRewardPlot;

        public string RingBackText => ShowRingBack ? RingBack.ToString() : "";

        public string PayBackLevelText => ShowPayBack ? PayBack.ToString() : "";

        public bool ShowFixedPrice => HasFixedPriceInfo;

        /// <summary>
        /// When both tip bits are set, the fixed tip wins. A percentage tip is stored in hundredths
        /// of a percent, so 1500 gives 0.15, which is shown as "15%", and 500 is shown as "05%"
        /// because of the two-digit format.
        /// </summary>
        public string TipText
        {
            get
            {
                if (HasFixedTip)
                    return Money.CentsToCurrencyString(FixedTipInCents, AppState.CurrentCulture);
                else if (HasPercentageTip)
                    return $"{((double)FixedTipIn100OfPercent / 10000.0d):00%}";
                return "";
            }
        }

        public string FixedPriceText
        {
            get
            {
                if (!ShowFixedPrice)
                    return "";

                // The price is in cents and is converted to a culture-formatted currency string.
                return Money.CentsToCurrencyString((decimal)FixedPriceInCents, AppState.CurrentCulture);
            }
        }

        public int CityId
        {
            get
            {
                return _cityID;
            }
            set
            {
                _cityID = value;
            }
        }

        /// <summary>
        /// The pickup location must be valid before any distance is shown.
        /// </summary>
        public bool ShowDistanceToPickup => (Mif.IsValidMIF());

        public string DistanceToPickupText
        {
            get
            {
                if (ShowDistanceToPickup)
                {
                    // The distance is measured from the vehicle's current GPS fix to the pickup
                    // location and formatted with the shared "distance" formatter.
                    GPSLocation current = AppState.Location.Current.GpsLocation;
                    LatLon destination = Mif.ToLatLon();
                    double distanceMeters = LatLon.GetDistanceMeters(current.Latitude, current.Longitude,
                        destination.Lat, destination.Lon);
                    return FriendlyFormatter.SharedInstance.Format("distance", distanceMeters);
                }
                return "";
            }
        }

        public float BearingPickupToFinalDestination
        {
            get
            {
                // The bearing runs from the pickup location to the destination location;
                // DestinationMIF is set only when DestinationMIFPresent was parsed.
                return MIF.BearingInDegrees(Mif, DestinationMIF);
            }
        }

        public string ConditionsText => string.Join(" / ", JobConditions.GetDescriptions());

        public string PriceInUppercaseText => AppState.Language.Price.ToUpper();

        public string PickupAreaText
        {
            get
            {
                // The pickup area comes from the pickup location, not from PickupAreaNumber,
                // unlike DestinationAreaName, which tries the number first.
                if ((Mif.IsValidMIF()) && (AppState.ConfigModules.TryGetAreaVector(Mif.ToLatLon(), out var area, true)))
                    return area.NumberAndName;
                else
                    return "";
            }
        }

        public bool ShowDistanceBetweenPickupAndFinalDestination => false;
        public string DistanceBetweenPickupAndFinalDestinationText => "";

        public string NumberOfReviewsText => HasCustomerRating ? NumberOfReviews.ToString() : "";

        public string NumberOfPassengersText => HasNumberOfPassengers ? NumberOfPassenger.ToString() : "";

        public bool HasDateTime => HasPickUpTime;

        public string LocalDateTime => PickupDateTime.ToString(AppState.Language.Cover_Advanced_Booking_Date_Format);

        public DispatchRingResponse()
        {
        }
        /// <summary>
        /// Starts decoding at offset 0 of the buffer.
        /// </summary>
        public void Parse(byte[] data)
        {
            int byteIndex = 0;
            Parse(data, ref byteIndex);
        }
        /// <summary>
        /// Returns the pickup location.
        /// </summary>
        public TaxiTabletUniversal.Shared.LatLon GetLatLon()
        {
            return Mif.ToLatLon();
        }

        /// <summary>
        /// Reads fields in wire order, advancing byteIndex past each one. Every read depends on the
        /// running offset, so reordering, adding or skipping a read shifts every later field.
        /// </summary>
        private void Parse(byte[] data, ref int byteIndex)
        {


            // The job index is two bytes, big-endian; for example, bytes 0x01 and 0x02 give 258.
            JobIndex = Convert.ToInt32(((data[byteIndex++] << 8) & 0xff00));
            JobIndex += Convert.ToInt32(data[byteIndex++]);

            int areaIndex = 0;

            // Three bytes form a 24-bit value; the top 12 bits hold the pickup area and the low 12
            // bits the destination area. For example, bytes 0x01, 0x20, 0x05 give 0x012005, so the
            // pickup area is 18 and the destination area is 5.
            for (int i = 2; i >= 0; --i)
                areaIndex = areaIndex | (data[byteIndex++] << (i * 8));
            PickupAreaNumber = (short)((areaIndex >> 12) & 0xfff);
            DestinationAreaNumber = (short)(areaIndex & 0xfff);

            // The reader decodes the pickup location relative to the app's reference coordinates
            // and multiplier, and advances byteIndex itself.
            Mif = ScaledMIFReader.ReadLocation(data, ref byteIndex, AppState.Location.RefLatLon, AppState.Location.MultLatLon);

            short tolerance;
            // The tolerance is a big-endian 16-bit count of 50-metre steps; for example, bytes
            // 0x00 and 0x04 give 4, which is 200 metres.
            tolerance = (short)(data[byteIndex++] << 8);
            tolerance |= data[byteIndex++];
            DriverAcceptPercentageFilter = data[byteIndex++];
            DriverReliabilityRatingFilter = data[byteIndex++];
            DriverStarRatingFilter = data[byteIndex++];
            ToleranceMeters = tolerance * 50;

            UInt64 conditionFlags = 0;
            string extendedText = null;
            // Shifts of 32, 24, 16, 8 and 0 read five bytes big-endian into a 40-bit condition
            // mask, which is used only when JobConditions is built at the end.
            for (int i = 32; i >= 0; i -= 8)
                conditionFlags |= Convert.ToUInt64(data[byteIndex++]) << i;

            // One byte holds two 4-bit values, so each ranges from 0 to 15; for example, 0x32
            // gives 3 ring backs and pay back level 2.
            RingBack = (short)((data[byteIndex] & 0xf0) >> 4);
            PayBack = (short)(data[byteIndex++] & 0x0f);
            Grading = (Byte)data[byteIndex++];
            // A single byte, so the display timer ranges from 0 to 255 seconds.
            DisplayTimerSec = Convert.ToInt32(data[byteIndex++]);

            int flagsInt;
            // The primary flag word is read here, and everything after this point depends on its
            // bits.
            ReadBigEndianMoreFlag(data, ref byteIndex, out flagsInt);
            _fieldFlag = (FieldFlag)flagsInt;

            if (HasRoster)
            {
                byte rosterTypeAndDistrict = data[byteIndex++];
                // The low two bits give the roster type and the remaining six bits the district (0
                // to 63); for example, 0x0D gives type 1 and district 3.
                RosterType = (RosterTypeEnum)(rosterTypeAndDistrict & 0x03);
                RosterDistrict = (int)rosterTypeAndDistrict >> 2;
            }
            if (HasTimerOffset)
            {
                // Two bytes are consumed and discarded so the offset stays aligned.
                _ = data[byteIndex++];
                _ = data[byteIndex++];
            }
            if (HasPickUpTime)
            {
                DateTime pickupDateTime = DateTimeEncoder.Decompress(data, ref byteIndex);
                // The decoded time is marked as UTC before it is converted to the device's local
                // time.
                pickupDateTime = DateTime.SpecifyKind(pickupDateTime, DateTimeKind.Utc);
                PickupDateTime = pickupDateTime.ToLocalTime();
            }
            // The pickup address is always present on the wire. CityID is set before Decompress so
            // that decoding uses this job's city.
            CompressedPickupAddress = new CompressedAddress(AppState.ConfigModules.CompressionCodes);
            CompressedPickupAddress.CityID = _cityID;
            CompressedPickupAddress.Decompress(data, ref byteIndex);
            // A destination address object is always created, so the property is not null after
            // Parse even when no destination was sent and nothing was decompressed.
            CompressedDestinationAddress = new CompressedAddress(AppState.ConfigModules.CompressionCodes);
            CompressedDestinationAddress.CityID = _cityID;
            if (HasDestination)
            {
                CompressedDestinationAddress.Decompress(data, ref byteIndex);
            }
            if (HasAuctionPrice)
                AuctionPrice = DecompressText(CityId, data, ref byteIndex);
            if (HasProductType)
                ProductType = DecompressText(CityId, data, ref byteIndex);
            if (HasServiceLevel)
                ServiceLevel = DecompressText(CityId, data, ref byteIndex);
            if (HasNumberOfPassengers)
                NumberOfPassenger = data[byteIndex++];
            if (HasPaymentMethod)
                PaymentMethod = DecompressText(CityId, data, ref byteIndex);
            if (HasFleetSequenceNumber)
            {
                FleetSequenceNumber = (byte)(data[byteIndex++]);
            }
            if (HasDriverPoints)
            {
                // Driver points are two bytes, big-endian.
                DriverPoints = (short)(data[byteIndex++] << 8);
                DriverPoints |= data[byteIndex++];
            }
            if (HasDestinationMIF)
            {
                DestinationMIF = ScaledMIFReader.ReadLocation(data, ref byteIndex, AppState.Location.RefLatLon, AppState.Location.MultLatLon);
            }
            // Six bytes are always stepped over without being read, whatever the flags say.
            byteIndex += 6;

            if (HasPickupPlaceName)
                PickupPlaceName = DecompressText(CityId, data, ref byteIndex);
            if (HasProductCode)
                ProductCode = DecompressText(CityId, data, ref byteIndex);
            if (HasServiceCode)
                ServiceCode = DecompressText(CityId, data, ref byteIndex);
            if (HasPaymentCode)
                PaymentCode = DecompressText(CityId, data, ref byteIndex);
            if (HasAdvancedRosterInfo)
            {
                int flags;
                ReadBigEndianMoreFlag(data, ref byteIndex, out flags);
                // The pickup area number is stored alongside the roster flags so the advanced
                // roster check can use both.
                _AdvancedRosterInfo.RosterFlag = (RosterFlags)flags;
                _AdvancedRosterInfo.AreaNumber = PickupAreaNumber;
            }
            if (HasFixedPriceInfo)
            {
                FixedPriceInCents = 0;
                // Four bytes, big-endian; for example, 0x00, 0x00, 0x27, 0x10 gives 10000 cents.
                for (int i = 3; i >= 0; --i)
                    FixedPriceInCents = FixedPriceInCents | (Convert.ToUInt64(data[byteIndex++]) << (i * 8));
            }

            int flagsB;
            // When the secondary word is absent it is forced to zero, so none of the tip, rating
            // or extended-condition sections below are read.
            if (HasFieldFlagB)
            {
                ReadBigEndianMoreFlag(data, ref byteIndex, out flagsB);
                _fieldFlagB = (FieldFlagB)flagsB;
            }
            else
            {
                _fieldFlagB = (FieldFlagB)0;
            }

            int tip;
            if (HasFixedTip)
            {
                // The fixed tip and the percentage tip are read in that order when present, each
                // through the 16-bit reader.
                Read16BitBigEndianMoreFlag(data, ref byteIndex, out tip);
                FixedTipInCents = tip;
            }

            if (HasPercentageTip)
            {
                Read16BitBigEndianMoreFlag(data, ref byteIndex, out tip);
                FixedTipIn100OfPercent = tip;
            }

            if (HasCustomerRating)
            {
                CustomerRating = data[byteIndex++];
                // One rating byte is followed by a big-endian review count; for example, 0x01 and
                // 0x2C give 300 reviews.
                NumberOfReviews = (UInt16)((Convert.ToUInt16(data[byteIndex++]) << 8) | Convert.ToUInt16(data[byteIndex++]));
            }

            if (IsExtendedConditionsPresent)
            {
                var ntText = new NullTerminatedText();
                ntText.Parse(data, ref byteIndex);
                extendedText = ntText.Text;
            }

            // Conditions are built last because the extended text comes at the very end of the
            // packet; extendedText stays null when it is absent.
            JobConditions = new Conditions(conditionFlags, extendedText);
        }

        /// <summary>
        /// Returns an empty string for a missing address, so callers that build messages get no
        /// null.
        /// </summary>
        string StreetAddress(CompressedAddress compressedAddress)
        {
            if (compressedAddress == null)
                return "";
            return compressedAddress.ToStreetString(true);
        }
        string FormatAddress(CompressedAddress compressedAddress)
        {
            if (compressedAddress == null)
                return "";
            return compressedAddress.ToString(true, false);
        }
        /// <summary>
        /// Holds one command with a scheduled execution time and an optional data value.
        /// </summary>
        public class Action
        {
            public int _Seconds;					// can be updated dynamically so keep precision	
            public short _Command;

            public DateTime ExecuteTime { get; set; }

            public short Data { get; set; }

            /// <summary>
            /// Commands numbered 128 and above carry data, matching the ActionType values from
            /// IncreaseShowSize onward.
            /// </summary>
            public bool HasData => (_Command >= 128);

            public ActionType Command => (ActionType)_Command;

        }

        #region Enums
        /// <summary>
        /// The values after ShowCover number upward from 2 to 10; the data-carrying commands begin
        /// at 128.
        /// </summary>
        public enum ActionType
        {
            ShowCover = 1,
            AddPayBack1,
            AddPayBack2,
            AddPayBack3,
            GlobalShowCover,
            ShowEngagedCars,
            ShowAuctionJob,
            Unused,
            DiscardJob,
            ShowDestination,

            IncreaseShowSize = 128,
            IncreaseGPSCatchment,
            IncreasePriorityOfJob,
        }

        /// <summary>
        /// Bits of the primary field-flag word. DisplayPriorityMask and DisplayPriorityShift are
        /// not flags: they pick out the two-bit priority field (0x80000 and 0x100000) and the shift
        /// that aligns it.
        /// </summary>
        [Flags]
        private enum FieldFlag
        {
            PickupTimePresent = 0x0001,
            DestinationPresent = 0x0002,
            AuctionPricePresent = 0x0004,
            RosterPresent = 0x0008,
            ProductTypePresent = 0x0010,
            ServiceLevelPresent = 0x0020,
            IsPreBooking = 0x0040,
            ShowRingBack = 0x0080,
            ShowPayBack = 0x0100,
            ShowDestination = 0x0200,
            ShowAuction = 0x0400,
            NumberOfPassengersPresent = 0x0800,
            PaymentMethodPresent = 0x1000,
            TimerOffsetPresent = 0x2000,
            UnusableBit1 = 0x4000,		// do not remove as it affects the reserved order
            FleetSequenceNumberPresent = 0x8000,
            DriverPointsPresent = 0x10000,
            DestinationMIFPresent = 0x20000,
            IsCustomerCallout = 0x40000,
            PickupPlaceNamePresent = 0x200000,
            ProductCodePresent = 0x400000,
            ServiceCodePresent = 0x800000,
            PaymentCodePresent = 0x1000000,
            AdvancedRosterInfoPresent = 0x2000000,
            FixedPriceInfoPresent = 0x4000000,
            FieldFlagBPresent = 0x8000000,
            UnusableBit2 = 0x10000000,		// do not remove as it affects the reserved order
            DisplayPriorityMask = 0x180000,
            DisplayPriorityShift = 19
        }
        /// <summary>
        /// Bits of the secondary flag word, which is read only when FieldFlagBPresent is set.
        /// </summary>
        private enum FieldFlagB
        {
            FixedTipPresent = 0x0001,
            PercentageTipPresent = 0x0002,
            RewardPlotPresent = 0x0004,
            CustomerRatingPresent = 0x0008,
            IgnoreIfDriverDestinationSet = 0x0010,
            ExtendedConditionsPresent = 0x0020,
        }
        #endregion
    }
}
