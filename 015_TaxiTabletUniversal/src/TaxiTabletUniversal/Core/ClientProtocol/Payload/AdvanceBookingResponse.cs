/*
 * Decodes an advance-booking offer from bytes and presents it as display-ready text, flags and
 * image keys. Parse reads a fixed head first: the booking number, a compressed date-time, five
 * bytes of client flags and the pickup address. A variable-length flag word then decides which
 * optional fields follow, always in one order, and each field advances the shared index only when
 * its flag is set, so the order must match the sender. Some fields that decode as blank or zero
 * clear their own flag, so the Has, Show and Text properties report them as absent. The display
 * properties read AppState for language, culture and fleet settings, and several return empty or
 * false because the message carries no such data.
 */
using System;
using System.Linq;
using TaxiTabletUniversal.Core.ClientProtocol.Compression;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class AdvanceBookingResponse : BaseCompressionPacket
    {
        [Flags]
        public enum Flag
        {
            None = 0,
            DestinationAddressPresent = 0x1,
            FleetSequenceNumberPresent = 0x2,
            ProductTypePresent = 0x4,
            ServiceLevelPresent = 0x8,
            NumberOfPassengersPresent = 0x10,
            PaymentMethodPresent = 0x20,
            DriverPointsRequiredPresent = 0x40,
            ProductCodePresent = 0x80,
            ServiceCodePresent = 0x100,
            PaymentCodePresent = 0x200,
            FixedPricePresent = 0x400,
            FixedTipPresent = 0x800,
            PercentageTipPresent = 0x1000,
            CustomerRatingPresent = 0x2000,
            ExtendedConditionsPresent = 0x4000,
        }

        /// <summary>
        /// Set from the wire in Parse and then narrowed when certain fields decode blank or zero;
        /// every Is, Has and Show property derives from it.
        /// </summary>
        private Flag _Flags;
        /// <summary>
        /// Raw tip amount in cents, kept before conversion to the decimal FixedTip.
        /// </summary>
        private int _FixedTipCents;
        /// <summary>
        /// Tip in hundredths of a percent, so 1250 means 12.5% and becomes a ratio of 0.125.
        /// </summary>
        private int _TipHundredthsPercentage;
        public int BookingNumber { get; set; }
        public DateTime UtcDateTime { get; set; }
        public int FleetSequenceNumber { get; private set; }
        public int NumberOfPassengers { get; private set; }
        public short DriverPointsRequired { get; private set; }
        public int FixedPriceCents { get; private set; }
        public decimal FixedTip { get; private set; }
        public decimal PercentageTipRatio { get; private set; }
        public ushort NumberOfReviews { get; private set; }
        public int CustomerRatingNumberOfReviews { get; private set; }
        public byte CustomerRating { get; private set; }

        /// <summary>
        /// Masking leaves a nonzero value only when the bit is set, and Convert.ToBoolean turns
        /// nonzero into true.
        /// </summary>
        public bool IsDestinationAddressPresent => Convert.ToBoolean(_Flags & Flag.DestinationAddressPresent);

        public bool HasFleetSequenceNumber => Convert.ToBoolean(_Flags & Flag.FleetSequenceNumberPresent);
        public bool IsProductTypePresent => Convert.ToBoolean(_Flags & Flag.ProductTypePresent);
        public bool IsServiceLevelPresent => Convert.ToBoolean(_Flags & Flag.ServiceLevelPresent);
        public bool IsNumberOfPassengersPresent => Convert.ToBoolean(_Flags & Flag.NumberOfPassengersPresent);
        public bool IsPaymentMethodPresent => Convert.ToBoolean(_Flags & Flag.PaymentMethodPresent);
        public bool IsDriverPointsRequiredPresent => Convert.ToBoolean(_Flags & Flag.DriverPointsRequiredPresent);
        public bool IsProductCodePresent => Convert.ToBoolean(_Flags & Flag.ProductCodePresent);
        public bool IsServiceCodePresent => Convert.ToBoolean(_Flags & Flag.ServiceCodePresent);
        public bool IsPaymentCodePresent => Convert.ToBoolean(_Flags & Flag.PaymentCodePresent);
        public bool IsFixedPricePresent => Convert.ToBoolean(_Flags & Flag.FixedPricePresent);
        public bool IsFixedTipPresent => Convert.ToBoolean(_Flags & Flag.FixedTipPresent);

        public bool IsPercentageTipPresent => Convert.ToBoolean(_Flags & Flag.PercentageTipPresent);
        public bool IsCustomerRatingPresent => Convert.ToBoolean(_Flags & Flag.CustomerRatingPresent);
        public bool IsExtendedConditionsPresent => Convert.ToBoolean(_Flags & Flag.ExtendedConditionsPresent);
        /// <summary>
        /// The date-time is read unconditionally in Parse, so it is always present.
        /// </summary>
        public bool IsTimePresent => true;

        /// <summary>
        /// Defaults give the display properties objects to read before Parse has run.
        /// </summary>
        public Conditions JobConditions { get; private set; } = new Conditions();
        public CompressedAddress CompressedPickupAddress { get; private set; } = new CompressedAddress();
        public CompressedAddress CompressedDestinationAddress { get; private set; } = new CompressedAddress();
        public string ProductType { get; private set; } = "";
        public string ServiceLevel { get; private set; } = "";
        public string PaymentMethod { get; private set; } = "";
        public string ProductCode { get; private set; } = "";
        public string ServiceCode { get; private set; } = "";
        public string PaymentCode { get; private set; } = "";
        public bool HasPickupArea => false;
        public bool HasDestinationArea => false;
        public bool HasNumberOfPassengers => IsNumberOfPassengersPresent;
        public bool HasCustomerRating => IsCustomerRatingPresent;
        public bool HasDateTime => true;
        public bool HasServiceLevel => IsServiceLevelPresent;
        public bool HasProductType => IsProductTypePresent;
        public bool HasPaymentMethod => IsPaymentMethodPresent;
        public bool HasServiceLevelOrProductTypeOrPaymentMethod => HasServiceLevel || HasProductType || HasPaymentMethod;
        public bool HasServiceLevelOrProductType => HasServiceLevel || HasProductType;
        public bool ShowRewardPlot => false;

        public bool ShowRingBack => false;

        public bool ShowPayBack => false;

        public bool ShowTip => IsFixedTipPresent || IsPercentageTipPresent;

        public bool ShowFixedPrice => IsFixedPricePresent;

        public bool ShowDestination => IsDestinationAddressPresent;

        public bool ShowDistanceToPickup => false;

        public string DestinationLabel => AppState.Language.Destination;

        /// <summary>
        /// Converts the parsed UTC time to the device's local zone and formats it with the current
        /// language's booking date pattern.
        /// </summary>
        public string LocalDateTime
        {
            get
            {
                var date = UtcDateTime;
                date = date.ToLocalTime();

                return date.ToString(AppState.Language.Cover_Advanced_Booking_Date_Format);
            }
        }

        public string PickupAddress => FormatAddress(CompressedPickupAddress);
        public string Destination => FormatAddress(CompressedDestinationAddress);
        public string JobOfferMessage => "";

        /// <summary>
        /// The single byte read as FleetSequenceNumber is the key into the configured fleet
        /// settings; the lookup runs only when that field was present.
        /// </summary>
        public string FleetText => HasFleetSequenceNumber
            ? AppState.ConfigModules.FleetsSettings[FleetSequenceNumber].FleetName
            : "";

        public string PayBackLevelText => "";

        public string RingBackText => "";

        /// <summary>
        /// A fixed tip wins when both tip flags are set; the percentage uses the "00%" format,
        /// which multiplies by 100 and pads to two digits, so a ratio of 0.05 shows "05%" and 0.15
        /// shows "15%".
        /// </summary>
        public string TipText
        {
            get
            {
                if (IsFixedTipPresent) return Money.DecimalToCurrencyString(FixedTip, AppState.CurrentCulture, false);

                if (IsPercentageTipPresent)
                {
                    return $"{(double)PercentageTipRatio:00%}";
                }

                return "";
            }
        }

        public string FixedPriceText => !ShowFixedPrice
            ? ""
            : Money.CentsToCurrencyString(FixedPriceCents, AppState.CurrentCulture, false);

        /// <summary>
        /// Gives only the suburb of the destination, whereas Destination gives the full formatted
        /// address.
        /// </summary>
        public string DestinationText =>
            CompressedDestinationAddress == null ? "" : CompressedDestinationAddress.Suburb;

        public string DistanceToPickupText => "";

        /// <summary>
        /// Several terms here are constant false, so in practice the line shows when a fleet, a
        /// passenger count, a fixed price or a tip is present.
        /// </summary>
        public bool ShowFleetIconPriceLine
        {
            get
            {
                return HasFleetSequenceNumber
                       || ShowRewardPlot
                       || HasNumberOfPassengers
                       || ShowPayBack
                       || ShowRingBack
                       || ShowFixedPrice
                       || ShowTip;
            }
        }

        /// <summary>
        /// Ratings are in half-star steps from 0 to 10; each star covers two steps starting at
        /// startRating, so at or below means empty, one above means half, and anything else, including no
        /// rating, shows full.
        /// </summary>
        private string GetCustomerRatingImage(int startRating)
        {
            if (HasCustomerRating)
            {
                if (CustomerRating <= startRating) return "res:gold_star_empty";
                if (CustomerRating == (startRating + 1)) return "res:gold_star_half";
            }

            return "res:gold_star_full";
        }

        /// <summary>
        /// Star n passes 2(n-1) as its start; with a rating of 5, stars one and two are full, star
        /// three is half because 5 equals 4 + 1, and stars four and five are empty.
        /// </summary>
        public string CustomerRatingImage1 => GetCustomerRatingImage(0);

        public string CustomerRatingImage2 => GetCustomerRatingImage(2);

        public string CustomerRatingImage3 => GetCustomerRatingImage(4);

        public string CustomerRatingImage4 => GetCustomerRatingImage(6);

        public string CustomerRatingImage5 => GetCustomerRatingImage(8);

        public float BearingPickupToFinalDestination => -1.0f;

        /// <summary>
        /// Joins the condition descriptions with " / "; an empty list yields "", which makes
        /// ShowConditionsText false.
        /// </summary>
        public string ConditionsText => string.Join(" / ", JobConditions.GetDescriptions(true));

        public string ConditionsAliasesText => string.Join(" / ", JobConditions.GetAliases(true));

        public bool ShowConditionsText => !string.IsNullOrWhiteSpace(ConditionsText);

        public bool ShowConditionsAliasesText => !string.IsNullOrWhiteSpace(ConditionsAliasesText);

        public string PriceInUppercaseText => AppState.Language.Price.ToUpper();

        public string PickupAreaText => "";

        public string DestinationAreaText => "";

        public bool ShowDistanceBetweenPickupAndFinalDestination => false;

        public string DistanceBetweenPickupAndFinalDestinationText => "";

        public string NumberOfPassengersText => !HasNumberOfPassengers
            ? ""
            : NumberOfPassengers.ToString();

        public string NumberOfReviewsText => !HasCustomerRating
            ? ""
            : NumberOfReviews.ToString();

        public string ServiceLevelIconText => AppState.Language.Service_Abbreviation;

        public string ProductTypeIconText => AppState.Language.Product_Abbreviation;

        public string PaymentMethodIconText => AppState.Language.Payment_Abbreviation;

        public string ServiceLevelText => !HasServiceLevel
            ? ""
            : ServiceLevel;

        public string ProductTypeText => !HasProductType
            ? ""
            : ProductType;

        public AdvanceBookingResponse()
        {
        }

        public AdvanceBookingResponse(CompressedTextRepository compressedTextRepository)
            : base(compressedTextRepository)
        {
        }

        /// <summary>
        /// Returns "" for a null address instead of throwing.
        /// </summary>
        private string FormatAddress(CompressedAddress compressedAddress)
        {
            if (compressedAddress == null) return "";

            return compressedAddress.ToString(true, false);
        }

        /// <summary>
        /// No coordinates are parsed from this message, so the result is always (0, 0).
        /// </summary>
        public LatLon GetLatLon()
        {
            return new LatLon(0, 0);
        }

        /// <summary>
        /// Every read advances the single index i, so fields must be read in exactly this order; a
        /// field skipped or misread shifts every field after it.
        /// </summary>
        public void Parse(byte[] data)
        {
            int i = 0;
            // Four bytes, most significant first: 00 00 01 02 gives 258.
            BookingNumber = (int)data[i++] << 24 | (int)data[i++] << 16 | (int)data[i++] << 8 | data[i++];
            // Decompress consumes however many bytes its encoding needs and moves i past them.
            var utcDateTime = DateTimeEncoder.Decompress(data, ref i);
            // Marks the value as UTC so LocalDateTime converts it to local time as UTC.
            UtcDateTime = DateTime.SpecifyKind(utcDateTime, DateTimeKind.Utc);
            ulong clientFlags = 0;
            string extendedFeatureInformation = null;

            // Shifts of 32, 24, 16, 8 and 0 pack five bytes big-endian into a 40-bit value: 01 00
            // 00 00 02 gives 0x0100000002.
            for (int bitShiftAmount = 32; bitShiftAmount >= 0; bitShiftAmount -= 8)
            {
                clientFlags |= Convert.ToUInt64(data[i++]) << bitShiftAmount;
            }

            // The pickup address is always present and is decoded with the configured compression
            // codes.
            CompressedPickupAddress = new CompressedAddress(AppState.ConfigModules.CompressionCodes);
            CompressedPickupAddress.Decompress(data, ref i);
            // The optional-field flag word comes after the pickup address and has a variable
            // length, so i moves by as many bytes as it uses.
            ReadBigEndianMoreFlag(data, ref i, out var flags);
            _Flags = (Flag)flags;

            // The destination object is created even when absent, so Destination and
            // DestinationText never see null.
            CompressedDestinationAddress = new CompressedAddress(AppState.ConfigModules.CompressionCodes);
            if (IsDestinationAddressPresent)
                CompressedDestinationAddress.Decompress(data, ref i);

            // One byte, so fleet numbers range from 0 to 255.
            if (HasFleetSequenceNumber)
                FleetSequenceNumber = data[i++];

            if (IsProductTypePresent)
                ProductType = DecompressText(TextType.BookingMessage, data, ref i);

            if (IsServiceLevelPresent)
            {
                ServiceLevel = DecompressText(TextType.BookingMessage, data, ref i);
                // A blank service level clears its flag so HasServiceLevel and ServiceLevelText
                // treat it as absent; its bytes have still been consumed.
                if (string.IsNullOrWhiteSpace(ServiceLevel))
                    _Flags &= ~Flag.ServiceLevelPresent;
            }

            if (IsNumberOfPassengersPresent)
            {
                NumberOfPassengers = data[i++];
                // A count of zero clears the flag, so the passenger count is neither shown nor
                // counted toward ShowFleetIconPriceLine.
                if (NumberOfPassengers <= 0)
                    _Flags &= ~Flag.NumberOfPassengersPresent;
            }

            if (IsPaymentMethodPresent)
            {
                PaymentMethod = DecompressText(TextType.BookingMessage, data, ref i);
                if (string.IsNullOrWhiteSpace(PaymentMethod))
                    _Flags &= ~Flag.PaymentMethodPresent;
            }

            if (IsDriverPointsRequiredPresent)
                DriverPointsRequired = (short)(data[i++] << 8 | data[i++]);

            if (IsProductCodePresent)
            {
                ProductCode = DecompressText(TextType.BookingMessage, data, ref i);
                if (string.IsNullOrWhiteSpace(ProductCode))
                    _Flags &= ~Flag.ProductCodePresent;
            }

            // Service and payment codes are kept even when blank, unlike the product code above.
            if (IsServiceCodePresent)
                ServiceCode = DecompressText(TextType.BookingMessage, data, ref i);

            if (IsPaymentCodePresent)
                PaymentCode = DecompressText(TextType.BookingMessage, data, ref i);

            if (IsFixedPricePresent)
                FixedPriceCents = (int)data[i++] << 24 | (int)data[i++] << 16 | (int)data[i++] << 8 | data[i++];

            if (IsFixedTipPresent)
            {
                // The tip amount arrives as a MoreFlags16 variable-length number of cents and is
                // converted to a decimal with the current culture.
                var fixedTip = new MoreFlags16();
                fixedTip.Parse(data, ref i);
                _FixedTipCents = (int)fixedTip.ToUInt32();
                FixedTip = Money.DecimalFromCents(_FixedTipCents, AppState.CurrentCulture);
            }

            if (IsPercentageTipPresent)
            {
                var percentageTip = new MoreFlags16();
                percentageTip.Parse(data, ref i);
                _TipHundredthsPercentage = (int)percentageTip.ToUInt32();
                // Divides hundredths of a percent by 10,000: 1250 gives 0.125.
                PercentageTipRatio = (decimal)_TipHundredthsPercentage / 10_000;
            }

            if (IsCustomerRatingPresent)
            {
                CustomerRating = data[i++];
                // A one-byte rating is followed by a two-byte big-endian review count, so 01 2C
                // gives 300 reviews.
                NumberOfReviews = (ushort)((Convert.ToUInt16(data[i++]) << 8) | (Convert.ToUInt16(data[i++])));
            }

            if (IsExtendedConditionsPresent)
            {
                // Reads null-terminated text; when the flag is clear, extendedFeatureInformation
                // stays null.
                var n = new NullTerminatedText();
                n.Parse(data, ref i);
                extendedFeatureInformation = n.Text;
            }

            // Conditions is built last, from the 40-bit client flags and the optional text, and
            // replaces the default instance.
            JobConditions = new Conditions(clientFlags, extendedFeatureInformation);
        }
    }
}
