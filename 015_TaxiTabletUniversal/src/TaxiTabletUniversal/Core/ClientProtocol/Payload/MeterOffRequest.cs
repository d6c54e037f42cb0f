/*
 * Converts a taxi job's meter-off summary (fare, flagfall, extras, distance, duration, top speed,
 * plus optional payments, promotions, levies, tolls and card swipes) to and from a big-endian
 * binary packet. Each optional value has a property whose setter stores the value and also sets or
 * clears its bit in one shared flags mask. ToByte writes only the fields whose bit is set, in a
 * fixed order after the mask. Parse reads the mask first, then the same fields in the same order,
 * and writes backing fields directly so the received mask stays exactly as sent.
 * AddPriceOnCompletion fills amounts from a price-on-completion template before sending. Card
 * swipes can be gzip-compressed when the fleet setting asks for it.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;

using TaxiTabletUniversal.Core.ClientProtocol.CardSwipe;
using TaxiTabletUniversal.Core.ClientProtocol.Compression;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    /// <summary>
    /// The packet is a fixed header, followed by the flags mask and the flagged fields only when at
    /// least one bit is set. A new optional field needs a flag, a write step in ToByte and a read
    /// step in Parse, all at the same position. If the positions differ, every later field is read
    /// from the wrong offset.
    /// </summary>
    public class MeterOffRequest : BasePacket
    {
        /// <summary>
        /// Log tag that the compression helpers pass to Logger, so their errors name this packet.
        /// </summary>
        private const string EventName = nameof(MeterOffRequest);

        /// <summary>
        /// Backing fields for values that have a presence bit. Parse assigns these directly instead
        /// of going through the properties, so the flags read from the wire are not recomputed from
        /// the parsed values.
        /// </summary>
        private int _tolls;
        private int _tips;
        private int _discount;
        private int _creditCardProcessingFeeCents;

        // Promotion parameters   
        private int _TariffNumber;
        private int _SoftmeterTariffId;
        private int _MaximumExtrasCents;
        private int _Promotion;
        private string _PromotionCode = "";
        /// <summary>
        /// DateTime.MinValue means no meter-off time; only a later value sets MeterOffTimePresent.
        /// </summary>
        private DateTime _MeterOffDateTime = DateTime.MinValue;
        private string _MeterTripID = "";
        /// <summary>
        /// The list fields start empty, and their setters replace null with a new empty list, so
        /// ToByte and Parse can use Count and iterate without null checks.
        /// </summary>
        private List<CardSwipeRecord> _CardSwipes = new();
        private List<LevyInfo> _ItemisedLevies = new();
        private int _levies;
        private List<ExtraInfo> _ItemisedExtras = new();
        private List<TollInfo> _ItemisedTolls = new();
        /// <summary>
        /// One bitmask holds every presence and status bit exposed by the bool properties below. It
        /// is written as a MoreFlags value ahead of the optional fields, and when it is zero the
        /// whole optional section is left out.
        /// </summary>
        private JobMeterExtraFieldFlags _extraFieldFlags;

        /// <summary>
        /// "Job" that was originally submitted in a BookJob packet, to which this MeterOff is a response, e.g. "2301"
        /// </summary>
        public int IndexNumber { get; set; }

        /// <summary>
        /// Sent as two bytes, high byte first, so only the low 16 bits survive a round trip.
        /// </summary>
        public int WaitingTimeMeterOn { get; set; }

        /// <summary>
        /// taximeterfare
        /// </summary>
        public int Fare { get; set; }

        /// <summary>
        /// Fare, Flagfall and Extras are always written, each through MoreFlags16, whatever their
        /// value.
        /// </summary>
        public int Flagfall { get; set; }

        /// <summary>
        /// 'Extra Charges' on a manual official dockt
        /// </summary>
        public int Extras { get; set; }

        /// <summary>
        /// Toll charges
        /// </summary>
        public int Tolls
        {
            get { return _tolls; }
            set
            {
                _tolls = value;
                // Any nonzero value sets the bit, so a toll of zero is left out of the packet and
                // any other value is written. Tips and Discount follow the same nonzero rule.
                TollsPresent = _tolls != 0;
            }
        }

        /// <summary>
        /// Money offered by Passenger as Tip, can be up to 65535 cents.
        /// </summary>
        public int Tips
        {
            get { return _tips; }
            set
            {
                _tips = value;
                TipsPresent = _tips != 0;
            }
        }

        /// <summary>
        /// Deduction if direct debit payment processed, can be up to 65535 cents.
        /// </summary>
        public int Discount
        {
            get { return _discount; }
            set
            {
                _discount = value;
                DiscountPresent = _discount != 0;
            }
        }

        /// <summary>
        /// Credit card processing fees, can be up to 65535 cents.
        /// This is the amount a driver would be charged in the case of an accepted transaction if 'Credit Card Surcharges' has been enabled
        /// on the driver for the authorisation that the card was processed with.
        /// </summary>
        public int CreditCardProcessingFee
        {
            get { return _creditCardProcessingFeeCents; }
            set
            {
                _creditCardProcessingFeeCents = value;
                // Unlike Tolls, Tips and Discount, only a positive fee sets the bit, so a zero or
                // negative fee is not sent. The same greater-than-zero rule applies to the tariff
                // number, Softmeter tariff id, maximum extras, promotion amount and levy total.
                CreditCardProcessingFeePresent = _creditCardProcessingFeeCents > 0;
            }
        }

        /// <summary>
        /// Promotion parameters
        /// </summary>
        public int TariffNumber
        {
            get { return _TariffNumber; }
            set
            {
                _TariffNumber = value;
                // ToByte writes only the low byte of the tariff number, so values above 255 do not
                // round-trip; for example, 300 goes out as 44.
                IsTariffNumberPresent = _TariffNumber > 0;
            }
        }

        public int SoftmeterTariffId
        {
            // Written last in the optional section, through the int overload of WriteBigEndian,
            // and read back with the matching ReadBigEndian overload.
            get { return _SoftmeterTariffId; }
            set
            {
                _SoftmeterTariffId = value;
                IsSoftmeterTariffIdPresent = _SoftmeterTariffId > 0;
            }
        }

        public int MaximumExtrasCents
        {
            get { return _MaximumExtrasCents; }
            set
            {
                _MaximumExtrasCents = value;
                // Setting this also decides whether MaximumExtrasTimeSinceMeterOnSecs is sent,
                // because the two travel together under one bit.
                IsMaximumExtrasInformationPresent = _MaximumExtrasCents > 0;
            }
        }

        /// <summary>
        /// Has no presence bit of its own. It is written as an unsigned 16-bit value right after
        /// MaximumExtrasCents, and only when MaximumExtrasCents is positive.
        /// </summary>
        public int MaximumExtrasTimeSinceMeterOnSecs { get; set; }

        public int Promotion
        {
            get { return _Promotion; }
            set
            {
                _Promotion = value;
                PromotionAmountPresent = _Promotion > 0;
            }
        }

        public string PromotionCode
        {
            get { return _PromotionCode; }
            set
            {
                _PromotionCode = value;
                // A null or empty code clears the bit, and then PromotionCodeUserEmail is not sent
                // either.
                PromotionCodePresent = !string.IsNullOrEmpty(_PromotionCode);
            }
        }

        /// <summary>
        /// Covers up to 3276750m, or 2037.7863 miles
        /// </summary>
        public int DistanceOfJobMeters { get; set; }

        /// <summary>
        /// Covers up to 65535 seconds, ~18hrs
        /// </summary>
        public int DurationOfJobSeconds { get; set; }

        /// <summary>
        /// Covers up to 255kph, or 158.494mph
        /// </summary>
        public int MaxTravelSpeed { get; set; }

        /// <summary>
        /// Derived from the list, so it always matches CardSwipes.Count, including any null entries
        /// that ToByte later skips.
        /// </summary>
        public int NumberOfCardSwipes
        {
            get
            {
                return _CardSwipes.Count;
            }
        }

        public List<CardSwipeRecord> CardSwipes
        {
            get
            {
                // Returns the field itself, so callers can edit the list that ToByte will
                // serialize.
                return _CardSwipes;
            }
            set
            {
                // The presence bit is set from the count only at assignment. Items added later
                // through the getter do not change it, so assign a filled list to have the swipes
                // serialized. ItemisedLevies, ItemisedExtras and ItemisedTolls behave the same
                // way.
                _CardSwipes = value ?? new List<CardSwipeRecord>();
                CardSwipeInformationPresent = NumberOfCardSwipes > 0;
            }
        }

        public List<LevyInfo> ItemisedLevies
        {
            get
            {
                return _ItemisedLevies;
            }
            set
            {
                _ItemisedLevies = value ?? new List<LevyInfo>();
                ItemisedLeviesPresent = _ItemisedLevies.Count > 0;
            }
        }

        public int Levies
        {
            get { return _levies; }
            set
            {
                _levies = value;
                // This total is written separately from ItemisedLevies; either can be present
                // without the other.
                LeviesPresent = _levies > 0;
            }
        }

        public List<ExtraInfo> ItemisedExtras
        {
            get
            {
                return _ItemisedExtras;
            }
            set
            {
                _ItemisedExtras = value ?? new List<ExtraInfo>();
                ItemisedExtrasPresent = _ItemisedExtras.Count > 0;
            }
        }

        public List<TollInfo> ItemisedTolls
        {
            get
            {
                return _ItemisedTolls;
            }
            set
            {
                _ItemisedTolls = value ?? new List<TollInfo>();
                ItemisedTollsPresent = _ItemisedTolls.Count > 0;
            }
        }

        public DateTime MeterOffDateTime
        {
            get { return _MeterOffDateTime; }
            set
            {
                _MeterOffDateTime = value;
                // The strict comparison means assigning DateTime.MinValue clears the bit again.
                MeterOffTimePresent = _MeterOffDateTime > DateTime.MinValue;
            }
        }

        public string MeterTripID
        {
            get { return _MeterTripID; }
            set
            {
                _MeterTripID = value;
                // A null or empty trip id clears the bit, and the id is then not sent.
                MeterTripIDPresent = !string.IsNullOrEmpty(_MeterTripID);
            }
        }

        /// <summary>
        /// Travels only as the second null-terminated string after PromotionCode, so it is not sent
        /// when PromotionCode is empty.
        /// </summary>
        public string PromotionCodeUserEmail { get; set; } = "";

        #region ExtraFieldFlags

        /// <summary>
        /// Indicates if card swipe information is present.
        /// </summary>
        public bool CardSwipeInformationPresent
        {
            // Every flag property below reads and writes a single bit of _extraFieldFlags. The
            // private setters are driven by the matching value setters, while the public ones are
            // status bits the caller sets.
            get { return (_extraFieldFlags & JobMeterExtraFieldFlags.CardSwipeInformationPresent) != 0; }
            private set
            {
                if (value)
                {
                    _extraFieldFlags |= JobMeterExtraFieldFlags.CardSwipeInformationPresent;
                }
                else
                {
                    _extraFieldFlags &= ~JobMeterExtraFieldFlags.CardSwipeInformationPresent;
                }
            }
        }

        /// <summary>
        /// A pure status bit: it carries no data of its own in the packet, but setting it alone is
        /// enough to make ToByte emit the flags mask. IsLostOrNoMeterOff, IsNoShowCharge,
        /// BaseAssignedAccountHasBeenRemoved and IsMultiHireJob work the same way.
        /// </summary>
        public bool POCMessageToFollow
        {
            get { return (_extraFieldFlags & JobMeterExtraFieldFlags.POCMessageToFollow) != 0; }
            set
            {
                if (value)
                {
                    _extraFieldFlags |= JobMeterExtraFieldFlags.POCMessageToFollow;
                }
                else
                {
                    _extraFieldFlags &= ~JobMeterExtraFieldFlags.POCMessageToFollow;
                }
            }
        }

        /// <summary>
        /// Indicates if toll charges are present.
        /// </summary>
        public bool TollsPresent
        {
            get { return (_extraFieldFlags & JobMeterExtraFieldFlags.TollsPresent) != 0; }
            private set
            {
                if (value)
                {
                    _extraFieldFlags |= JobMeterExtraFieldFlags.TollsPresent;
                }
                else
                {
                    _extraFieldFlags &= ~JobMeterExtraFieldFlags.TollsPresent;
                }
            }
        }

        /// <summary>
        /// iIndicates if tip is present. 0 or omitted is no tip.
        /// </summary>
        public bool TipsPresent
        {
            get { return (_extraFieldFlags & JobMeterExtraFieldFlags.TipsPresent) != 0; }
            private set
            {
                if (value)
                {
                    _extraFieldFlags |= JobMeterExtraFieldFlags.TipsPresent;
                }
                else
                {
                    _extraFieldFlags &= ~JobMeterExtraFieldFlags.TipsPresent;
                }
            }
        }

        /// <summary>
        /// Indicates if direct debit payment processed is present.
        /// </summary>
        public bool DiscountPresent
        {
            get { return (_extraFieldFlags & JobMeterExtraFieldFlags.DiscountPresent) != 0; }
            private set
            {
                if (value)
                {
                    _extraFieldFlags |= JobMeterExtraFieldFlags.DiscountPresent;
                }
                else
                {
                    _extraFieldFlags &= ~JobMeterExtraFieldFlags.DiscountPresent;
                }
            }
        }

        /// <summary>
        /// Indicates if credit card processing fee is present.
        /// </summary>
        public bool CreditCardProcessingFeePresent
        {
            get { return (_extraFieldFlags & JobMeterExtraFieldFlags.CreditCardProcessingFeePresent) != 0; }
            private set
            {
                if (value)
                {
                    _extraFieldFlags |= JobMeterExtraFieldFlags.CreditCardProcessingFeePresent;
                }
                else
                {
                    _extraFieldFlags &= ~JobMeterExtraFieldFlags.CreditCardProcessingFeePresent;
                }
            }
        }

        /// <summary>
        /// Indicates if IsLost or no meter off record at all
        /// </summary>
        public bool IsLostOrNoMeterOff
        {
            get { return (_extraFieldFlags & JobMeterExtraFieldFlags.LostOrNoMeterOff) != 0; }
            set
            {
                if (value)
                {
                    _extraFieldFlags |= JobMeterExtraFieldFlags.LostOrNoMeterOff;
                }
                else
                {
                    _extraFieldFlags &= ~JobMeterExtraFieldFlags.LostOrNoMeterOff;
                }
            }
        }

        public bool IsTariffNumberPresent
        {
            get { return (_extraFieldFlags & JobMeterExtraFieldFlags.MeterTariffNumberPresent) != 0; }
            private set
            {
                if (value)
                {
                    _extraFieldFlags |= JobMeterExtraFieldFlags.MeterTariffNumberPresent;
                }
                else
                {
                    _extraFieldFlags &= ~JobMeterExtraFieldFlags.MeterTariffNumberPresent;
                }
            }
        }

        public bool ItemisedLeviesPresent
        {
            get { return (_extraFieldFlags & JobMeterExtraFieldFlags.ItemisedLeviesPresent) != 0; }
            private set
            {
                if (value)
                {
                    _extraFieldFlags |= JobMeterExtraFieldFlags.ItemisedLeviesPresent;
                }
                else
                {
                    _extraFieldFlags &= ~JobMeterExtraFieldFlags.ItemisedLeviesPresent;
                }
            }
        }

        public bool IsMaximumExtrasInformationPresent
        {
            get { return (_extraFieldFlags & JobMeterExtraFieldFlags.MaximumExtrasInformationPresent) != 0; }
            private set
            {
                if (value)
                {
                    _extraFieldFlags |= JobMeterExtraFieldFlags.MaximumExtrasInformationPresent;
                }
                else
                {
                    _extraFieldFlags &= ~JobMeterExtraFieldFlags.MaximumExtrasInformationPresent;
                }
            }
        }

        /// <summary>
        /// Indicates if the job has charged a no show fee.
        /// </summary>
        public bool IsNoShowCharge
        {
            get { return (_extraFieldFlags & JobMeterExtraFieldFlags.HasNoShowCharge) != 0; }
            set
            {
                if (value)
                {
                    _extraFieldFlags |= JobMeterExtraFieldFlags.HasNoShowCharge;
                }
                else
                {
                    _extraFieldFlags &= ~JobMeterExtraFieldFlags.HasNoShowCharge;
                }
            }
        }

        public bool PromotionAmountPresent
        {
            get { return (_extraFieldFlags & JobMeterExtraFieldFlags.PromotionAmountPresent) != 0; }
            // This setter is public, and ToByte writes the promotion amount whenever the bit is
            // set. Setting it to true directly therefore sends the current promotion value even
            // when it is zero. PromotionCodePresent likewise sends the current code and email.
            set
            {
                if (value)
                {
                    _extraFieldFlags |= JobMeterExtraFieldFlags.PromotionAmountPresent;
                }
                else
                {
                    _extraFieldFlags &= ~JobMeterExtraFieldFlags.PromotionAmountPresent;
                }
            }
        }

        public bool PromotionCodePresent
        {
            get { return (_extraFieldFlags & JobMeterExtraFieldFlags.PromotionCodePresent) != 0; }
            set
            {
                if (value)
                {
                    _extraFieldFlags |= JobMeterExtraFieldFlags.PromotionCodePresent;
                }
                else
                {
                    _extraFieldFlags &= ~JobMeterExtraFieldFlags.PromotionCodePresent;
                }
            }
        }

        public bool BaseAssignedAccountHasBeenRemoved
        {
            get { return (_extraFieldFlags & JobMeterExtraFieldFlags.BaseAssignedAccountHasBeenRemoved) != 0; }
            set
            {
                if (value)
                {
                    _extraFieldFlags |= JobMeterExtraFieldFlags.BaseAssignedAccountHasBeenRemoved;
                }
                else
                {
                    _extraFieldFlags &= ~JobMeterExtraFieldFlags.BaseAssignedAccountHasBeenRemoved;
                }
            }
        }

        /// <summary>
        /// Indicates if levies are present.
        /// </summary>
        public bool LeviesPresent
        {
            get { return (_extraFieldFlags & JobMeterExtraFieldFlags.LeviesPresent) != 0; }
            private set
            {
                if (value)
                {
                    _extraFieldFlags |= JobMeterExtraFieldFlags.LeviesPresent;
                }
                else
                {
                    _extraFieldFlags &= ~JobMeterExtraFieldFlags.LeviesPresent;
                }
            }
        }

        public bool ItemisedExtrasPresent
        {
            get { return (_extraFieldFlags & JobMeterExtraFieldFlags.ItemisedExtrasPresent) != 0; }
            private set
            {
                if (value)
                {
                    _extraFieldFlags |= JobMeterExtraFieldFlags.ItemisedExtrasPresent;
                }
                else
                {
                    _extraFieldFlags &= ~JobMeterExtraFieldFlags.ItemisedExtrasPresent;
                }
            }
        }

        public bool ItemisedTollsPresent
        {
            get { return (_extraFieldFlags & JobMeterExtraFieldFlags.ItemisedTollsPresent) != 0; }
            private set
            {
                if (value)
                {
                    _extraFieldFlags |= JobMeterExtraFieldFlags.ItemisedTollsPresent;
                }
                else
                {
                    _extraFieldFlags &= ~JobMeterExtraFieldFlags.ItemisedTollsPresent;
                }
            }
        }

        public bool MeterOffTimePresent
        {
            get { return (_extraFieldFlags & JobMeterExtraFieldFlags.MeterOffTimePresent) != 0; }
            private set
            {
                if (value)
                {
                    _extraFieldFlags |= JobMeterExtraFieldFlags.MeterOffTimePresent;
                }
                else
                {
                    _extraFieldFlags &= ~JobMeterExtraFieldFlags.MeterOffTimePresent;
                }
            }
        }

        public bool MeterTripIDPresent
        {
            get { return (_extraFieldFlags & JobMeterExtraFieldFlags.MeterTripIDPresent) != 0; }
            private set
            {
                if (value)
                {
                    _extraFieldFlags |= JobMeterExtraFieldFlags.MeterTripIDPresent;
                }
                else
                {
                    _extraFieldFlags &= ~JobMeterExtraFieldFlags.MeterTripIDPresent;
                }
            }
        }

        public bool IsSoftmeterTariffIdPresent
        {
            get { return (_extraFieldFlags & JobMeterExtraFieldFlags.SoftmeterTariffIdPresent) != 0; }
            private set
            {
                if (value)
                {
                    _extraFieldFlags |= JobMeterExtraFieldFlags.SoftmeterTariffIdPresent;
                }
                else
                {
                    _extraFieldFlags &= ~JobMeterExtraFieldFlags.SoftmeterTariffIdPresent;
                }
            }
        }

        public bool IsMultiHireJob
        {
            get { return (_extraFieldFlags & JobMeterExtraFieldFlags.IsMultiHireJob) != 0; }
            set
            {
                if (value)
                {
                    _extraFieldFlags |= JobMeterExtraFieldFlags.IsMultiHireJob;
                }
                else
                {
                    _extraFieldFlags &= ~JobMeterExtraFieldFlags.IsMultiHireJob;
                }
            }
        }

        #endregion ExtraFieldFlags

        /// <summary>
        /// Gets the byte array representation of the data in this packet.
        /// </summary>
        public byte[] ToByte()
        {
            using MemoryStream b = new();
            {
                // High byte first, then low byte; for example, 2301 (0x08FD) goes out as 0x08,
                // 0xFD. Bits above 16 are dropped.
                b.WriteByte((byte)(IndexNumber >> 8));
                b.WriteByte((byte)(IndexNumber));

                b.WriteByte((byte)(WaitingTimeMeterOn >> 8));
                b.WriteByte((byte)(WaitingTimeMeterOn));

                MoreFlags16 moreFlags16Fare = new((uint)Fare);
                moreFlags16Fare.ToStream(b);

                MoreFlags16 moreFlags16Flagfall = new((uint)Flagfall);
                moreFlags16Flagfall.ToStream(b);

                MoreFlags16 moreFlags16Extras = new((uint)Extras);
                moreFlags16Extras.ToStream(b);

                // Distance is sent in 50 m units to fit in 16 bits, so the maximum is 65535 × 50 =
                // 3,276,750 m and any remainder is truncated. For example, 1234 m becomes 24 units
                // and parses back as 1200 m.
                int DistanceInMetersDividedBy50 = DistanceOfJobMeters / 50;
                b.WriteByte((byte)(DistanceInMetersDividedBy50 >> 8));
                b.WriteByte((byte)(DistanceInMetersDividedBy50));

                b.WriteByte((byte)(DurationOfJobSeconds >> 8));
                b.WriteByte((byte)(DurationOfJobSeconds));

                // Only the low byte of the speed is kept, so this field covers 0 to 255.
                byte intByte = (byte)MaxTravelSpeed;
                b.WriteByte(intByte);

                // With no bit set, the packet ends after the speed byte; Parse detects this
                // because no bytes remain.
                if (_extraFieldFlags != 0)
                {
                    // The mask must come before any optional field because Parse needs it to know
                    // which fields follow.
                    MoreFlags extraFlags = new((uint)_extraFieldFlags);
                    extraFlags.ToStream(b);

                    if (CardSwipeInformationPresent)
                    {
                        // Null entries are skipped, and only the remaining records are counted and
                        // written.
                        CardSwipeRecord[] cardSwipesPayload = [.. _CardSwipes.Where(x => x != null)];
                        // The fleet setting is read at send time. The receiving Parse does not
                        // depend on it, because the first byte written here tells it which form
                        // follows.
                        if (AppState.CityFleetSettings.IsCompressCardSwipeRecords)
                        {
                            CompressCardSwipeRecords(cardSwipesPayload, out byte[]? payload);

                            int payloadLength = payload != null ? payload.Length : 0;

                            // This is a simple way to denote the data we are sending is compressed payload.
                            intByte = 255;
                            // The compressed form is the marker byte 255, a two-byte length with
                            // the high byte first, then the gzip bytes. If compression failed,
                            // payload is null, so the length is written as 0 and no payload bytes
                            // follow.
                            b.WriteByte(intByte);

                            b.WriteByte((byte)(payloadLength >> 8));
                            b.WriteByte((byte)(payloadLength));
                            b.Write(payload);
                        }
                        else
                        {
                            // The uncompressed form is a one-byte count followed by each record as
                            // written by CardSwipeRecord.ToStream.
                            intByte = (byte)cardSwipesPayload.Length;
                            b.WriteByte(intByte);
                            foreach (var cardSwipe in cardSwipesPayload)
                            {
                                cardSwipe.ToStream(b);
                            }
                        }
                    }

                    // The remaining optional fields follow in this bit-check order. Parse checks
                    // the same bits in the same order, so any change here must be mirrored there.
                    if (TollsPresent)
                    {
                        MoreFlags16 moreFlags16Tolls = new((uint)_tolls);
                        moreFlags16Tolls.ToStream(b);
                    }

                    if (TipsPresent)
                    {
                        MoreFlags16 moreFlags16Tips = new((uint)_tips);
                        moreFlags16Tips.ToStream(b);
                    }

                    if (DiscountPresent)
                    {
                        MoreFlags16 moreFlags16Discount = new((uint)_discount);
                        moreFlags16Discount.ToStream(b);
                    }

                    if (CreditCardProcessingFeePresent)
                    {
                        MoreFlags16 moreFlags16Ccfee = new((uint)_creditCardProcessingFeeCents);
                        moreFlags16Ccfee.ToStream(b);
                    }

                    #region Promotion related

                    if (IsTariffNumberPresent)
                    {
                        intByte = (byte)(_TariffNumber);
                        b.WriteByte(intByte);
                    }

                    if (ItemisedLeviesPresent)
                    {
                        // Each itemised list is a one-byte count followed by each item's own
                        // ToStream output.
                        intByte = (byte)(_ItemisedLevies.Count);
                        b.WriteByte(intByte);

                        foreach (var levy in _ItemisedLevies)
                        {
                            levy.ToStream(b);
                        }
                    }

                    if (IsMaximumExtrasInformationPresent)
                    {
                        MoreFlags16 moreFlags16MaximumExtras = new((uint)_MaximumExtrasCents);
                        moreFlags16MaximumExtras.ToStream(b);

                        // The time since meter-on follows the maximum extras amount as an unsigned
                        // 16-bit value.
                        WriteBigEndian(b, (ushort)MaximumExtrasTimeSinceMeterOnSecs);
                    }

                    if (PromotionAmountPresent)
                    {
                        MoreFlags16 moreFlags16Promotion = new((uint)_Promotion);
                        moreFlags16Promotion.ToStream(b);
                    }

                    if (PromotionCodePresent)
                    {
                        // The code and the user email are written back to back as null-terminated
                        // texts; the email is written even when it is empty.
                        NullTerminatedText nullTerminatedTextCode = new(_PromotionCode);
                        nullTerminatedTextCode.ToStream(b);

                        NullTerminatedText nullTerminatedTextUserEmail = new(PromotionCodeUserEmail);
                        nullTerminatedTextUserEmail.ToStream(b);
                    }

                    #endregion Promotion related

                    #region New POC and MultiHire Updates

                    if (LeviesPresent)
                    {
                        MoreFlags16 moreFlags16Levies = new((uint)_levies);
                        moreFlags16Levies.ToStream(b);
                    }

                    if (ItemisedExtrasPresent)
                    {
                        intByte = (byte)(_ItemisedExtras.Count);
                        b.WriteByte(intByte);

                        foreach (var extraInfo in _ItemisedExtras)
                        {
                            extraInfo.ToStream(b);
                        }
                    }

                    if (ItemisedTollsPresent)
                    {
                        intByte = (byte)(_ItemisedTolls.Count);
                        b.WriteByte(intByte);

                        foreach (var tollInfo in _ItemisedTolls)
                        {
                            tollInfo.ToStream(b);
                        }
                    }

                    if (MeterOffTimePresent)
                    {
                        // Encoded by DateTimeEncoder.CompressWithSeconds. Parse labels the decoded
                        // value as UTC without converting it, so a time set in local time comes
                        // back marked as UTC.
                        DateTimeEncoder.CompressWithSeconds(_MeterOffDateTime, b);
                    }

                    if (MeterTripIDPresent)
                    {
                        NullTerminatedText nullTerminatedTextMeterTripId = new(_MeterTripID);
                        nullTerminatedTextMeterTripId.ToStream(b);
                    }

                    #endregion New POC and MultiHire Updates

                    #region Softmeter Tariff

                    if (IsSoftmeterTariffIdPresent)
                    {
                        // The last optional field, so it has no followers whose offsets depend on
                        // it.
                        WriteBigEndian(b, SoftmeterTariffId);
                    }

                    #endregion Softmeter Tariff
                }
            }
            // Copies the written bytes out before the stream is disposed at the end of the method.
            return b.ToArray();
        }

        /// <summary>
        /// Parses a byte array to populate the results from a specific amount
        /// </summary>
        /// <param name="sourceBytes">The byte of source packet fragment</param>
        public void Parse(byte[] sourceBytes)
        {
            // The read cursor, shared by ref with every nested Parse call; each reader advances it
            // past the bytes it consumed.
            int i = 0;

            // Rebuilds the value high byte first, so after parsing it always lies between 0 and
            // 65535.
            IndexNumber = sourceBytes[i++] << 8;
            IndexNumber = IndexNumber | sourceBytes[i++];

            WaitingTimeMeterOn = sourceBytes[i++] << 8;

            WaitingTimeMeterOn = WaitingTimeMeterOn | sourceBytes[i++];

            MoreFlags16 moreflags16 = new();
            moreflags16.Parse(sourceBytes, ref i);
            Fare = (int)moreflags16.ToUInt32();

            MoreFlags16 moreflags16Flagfall = new();
            moreflags16Flagfall.Parse(sourceBytes, ref i);
            Flagfall = (int)moreflags16Flagfall.ToUInt32();

            MoreFlags16 moreflags16Extras = new();
            moreflags16Extras.Parse(sourceBytes, ref i);
            Extras = (int)moreflags16Extras.ToUInt32();

            // Read here in 50 m units; the multiplication below reverses ToByte's division, so
            // precision is 50 m.
            DistanceOfJobMeters = sourceBytes[i++] << 8;

            DistanceOfJobMeters = DistanceOfJobMeters | sourceBytes[i++];

            // Convert to meters
            DistanceOfJobMeters *= 50;

            DurationOfJobSeconds = sourceBytes[i++] << 8;

            DurationOfJobSeconds = DurationOfJobSeconds | sourceBytes[i++];

            MaxTravelSpeed = (int)sourceBytes[i++];

            // Swipes are cleared on every call. The other optional values and lists keep whatever
            // this instance already held when their bit is not set in the incoming mask.
            _CardSwipes.Clear();
            // The optional section exists only if bytes remain after the fixed header; otherwise
            // _extraFieldFlags is left unchanged.
            if (sourceBytes.Length > i)
            {
                MoreFlags extraFlags = new();
                extraFlags.Parse(sourceBytes, ref i);
                // The mask is stored raw, so every flag property now reports exactly what the
                // sender set, including the caller-set status bits.
                _extraFieldFlags = (JobMeterExtraFieldFlags)extraFlags.ToUInt32();
                if (CardSwipeInformationPresent)
                {
                    CardSwipeInformationPresent = true;
                    var cardSwipesPayloadLength = sourceBytes[i++];
                    // A count byte of 255 is read as the compression marker, not as a number of
                    // records.
                    if (cardSwipesPayloadLength == 255)
                    {
                        int payloadLength = sourceBytes[i++] << 8;
                        payloadLength |= sourceBytes[i++];
                        var payload = new byte[payloadLength];
                        // Cursor trace: if i is 30 after the length bytes and payloadLength is 40,
                        // the copy starts at 30, i++ moves i to 31, and adding 39 below leaves i
                        // at 70, the first byte after the payload.
                        Array.Copy(sourceBytes, i++, payload, 0, payloadLength);

                        var copyLength = payloadLength;
                        // If decompression fails, the list stays empty because it was cleared
                        // above. The cursor still moves past the payload, so later fields are read
                        // at the right offset.
                        if (DecompressCardSwipeRecords(payload, out var cardSwipeRecords))
                        {
                            _CardSwipes.Clear();
                            _CardSwipes.AddRange(cardSwipeRecords);
                        }

                        // Subtract the 1 from original privious add
                        i += (copyLength - 1);
                    }
                    else
                    {
                        // Reads exactly the stated number of records, each advancing the shared
                        // cursor.
                        for (int j = 0; j < cardSwipesPayloadLength; j++)
                        {
                            CardSwipeRecord cardSwipeRecord = new();
                            cardSwipeRecord.Parse(sourceBytes, ref i);
                            _CardSwipes.Add(cardSwipeRecord);
                        }
                    }
                }

                // From here on, each field is read only when its bit is set, in the same order
                // ToByte writes them.
                if (TollsPresent)
                {
                    MoreFlags16 moreflags16Tolls = new();
                    moreflags16Tolls.Parse(sourceBytes, ref i);
                    _tolls = (int)moreflags16Tolls.ToUInt32();
                }

                if (TipsPresent)
                {
                    MoreFlags16 moreflags16Tips = new();
                    moreflags16Tips.Parse(sourceBytes, ref i);
                    _tips = (int)moreflags16Tips.ToUInt32();
                }

                if (DiscountPresent)
                {
                    MoreFlags16 moreflags16Discount = new();
                    moreflags16Discount.Parse(sourceBytes, ref i);
                    _discount = (int)moreflags16Discount.ToUInt32();
                }

                if (CreditCardProcessingFeePresent)
                {
                    MoreFlags16 moreflags16Ccfee = new();
                    moreflags16Ccfee.Parse(sourceBytes, ref i);
                    _creditCardProcessingFeeCents = (int)moreflags16Ccfee.ToUInt32();
                }


                #region Promotion related

                if (IsTariffNumberPresent)
                {
                    // The tariff is a single byte, matching ToByte.
                    _TariffNumber = (int)sourceBytes[i++];
                }

                if (ItemisedLeviesPresent)
                {
                    int numberOfLevies = (int)sourceBytes[i++];
                    // A fresh list replaces the previous one, so levies from an earlier parse do
                    // not accumulate.
                    _ItemisedLevies = new List<LevyInfo>();
                    for (int j = 0; j < numberOfLevies; j++)
                    {
                        LevyInfo levyInfo = new();
                        levyInfo.Parse(sourceBytes, ref i);
                        _ItemisedLevies.Add(levyInfo);
                    }
                }

                if (IsMaximumExtrasInformationPresent)
                {
                    MoreFlags16 moreFlags16MaximumExtras = new();
                    moreFlags16MaximumExtras.Parse(sourceBytes, ref i);
                    _MaximumExtrasCents = (int)moreFlags16MaximumExtras.ToUInt32();

                    // The unsigned 16-bit time written by ToByte right after the maximum extras
                    // amount.
                    ReadBigEndian(sourceBytes, ref i, out ushort timeDelta);
                    MaximumExtrasTimeSinceMeterOnSecs = timeDelta;
                }

                if (PromotionAmountPresent)
                {
                    MoreFlags16 moreflags16Promotion = new();
                    moreflags16Promotion.Parse(sourceBytes, ref i);
                    _Promotion = (int)moreflags16Promotion.ToUInt32();
                }

                if (PromotionCodePresent)
                {
                    NullTerminatedText nullTerminatedTextCode = new();
                    nullTerminatedTextCode.Parse(sourceBytes, ref i);
                    // The email string follows the code directly, so both must be read to keep the
                    // cursor aligned.
                    _PromotionCode = nullTerminatedTextCode.Text;

                    NullTerminatedText nullTerminatedTextEmail = new();
                    nullTerminatedTextEmail.Parse(sourceBytes, ref i);
                    PromotionCodeUserEmail = nullTerminatedTextEmail.Text;
                }

                #endregion Promotion related

                #region New POC and MultiHire Updates

                if (LeviesPresent)
                {
                    MoreFlags16 moreflags16Levies = new();
                    moreflags16Levies.Parse(sourceBytes, ref i);
                    _levies = (int)moreflags16Levies.ToUInt32();
                }

                if (ItemisedExtrasPresent)
                {
                    int numberOfExtras = sourceBytes[i++];
                    // As with levies, a new list replaces any earlier contents.
                    _ItemisedExtras = new List<ExtraInfo>();
                    for (int j = 0; j < numberOfExtras; j++)
                    {
                        ExtraInfo extraInfo = new();
                        extraInfo.Parse(sourceBytes, ref i);
                        _ItemisedExtras.Add(extraInfo);
                    }
                }

                if (ItemisedTollsPresent)
                {
                    int numberOfTolls = sourceBytes[i++];
                    _ItemisedTolls = new List<TollInfo>();
                    for (int j = 0; j < numberOfTolls; j++)
                    {
                        TollInfo tollInfo = new();
                        tollInfo.Parse(sourceBytes, ref i);
                        _ItemisedTolls.Add(tollInfo);
                    }
                }

                if (MeterOffTimePresent)
                {
                    DateTime timestamp = DateTimeEncoder.DecompressWithSeconds(sourceBytes, ref i);
                    // SpecifyKind only changes the Kind label; the clock value is not shifted.
                    _MeterOffDateTime = DateTime.SpecifyKind(timestamp, DateTimeKind.Utc);
                }

                if (MeterTripIDPresent)
                {
                    NullTerminatedText nullTerminatedTextMeterTripId = new();
                    nullTerminatedTextMeterTripId.Parse(sourceBytes, ref i);
                    _MeterTripID = nullTerminatedTextMeterTripId.Text;
                }

                #endregion New POC and MultiHire Updates

                #region Softmeter Tariff

                if (IsSoftmeterTariffIdPresent)
                {
                    // Reads the same int form that ToByte writes with WriteBigEndian.
                    ReadBigEndian(sourceBytes, ref i, out int softmeterTariffId);
                    _SoftmeterTariffId = softmeterTariffId;
                }

                #endregion Softmeter Tariff
            }
        }

        /// <summary>
        /// Copies monetary special fields from a price-on-completion template into this packet,
        /// converting each with Money.DecimalToCents under the current culture. Values go through
        /// the properties, so the presence bits for tolls, tips, discount and levies follow the new
        /// values. Fields the template lacks keep their current value, and a null template changes
        /// nothing.
        /// </summary>
        public void AddPriceOnCompletion(ClientProtocol.PriceOnCompletion.Template? pocTemplate, decimal newfare = 0)
        {
            if (pocTemplate == null)
            {
                return;
            }

            if (pocTemplate.TryGetSpecialFieldValue("flagfall", out decimal flagfallValue))
            {
                Flagfall = Money.DecimalToCents(flagfallValue, AppState.CurrentCulture);
            }

            if (pocTemplate.TryGetSpecialFieldValue("extras", out decimal extrasValue))
            {
                Extras = Money.DecimalToCents(extrasValue, AppState.CurrentCulture);
            }

            if (pocTemplate.TryGetSpecialFieldValue("fare", out decimal fareValue))
            {
                // newfare replaces the template fare only when it is positive, and only if the
                // template has a fare field at all. With the default of 0, the template's fare is
                // used.
                fareValue = newfare > decimal.Zero ? newfare : fareValue;
                Fare = Money.DecimalToCents(fareValue, AppState.CurrentCulture);
            }

            if (pocTemplate.TryGetSpecialFieldValue("toll", out decimal tollValue))
            {
                Tolls = Money.DecimalToCents(tollValue, AppState.CurrentCulture);
            }

            if (pocTemplate.TryGetSpecialFieldValue("tip", out decimal tipValue))
            {
                Tips = Money.DecimalToCents(tipValue, AppState.CurrentCulture);
            }

            if (pocTemplate.TryGetSpecialFieldValue("discount", out decimal discountValue))
            {
                Discount = Money.DecimalToCents(discountValue, AppState.CurrentCulture);
            }

            if (pocTemplate.TryGetSpecialFieldValue("levy", out decimal levyValue))
            {
                Levies = Money.DecimalToCents(levyValue, AppState.CurrentCulture);
            }
        }

        /// <summary>
        /// Builds the same count-plus-records layout as the uncompressed form, then gzips it. On
        /// success it returns true with the payload. Any exception is logged, leaves payload null
        /// and returns false. ToByte ignores the return value and relies on a null payload giving a
        /// length of zero.
        /// </summary>
        private bool CompressCardSwipeRecords(CardSwipeRecord[] cardSwipes, 
            [NotNullWhen(true)] out byte[]? payload)
        {
            payload = null;
            try
            {
                using MemoryStream cardSwipeStream = new();
                // The count is a single byte, and DecompressCardSwipeRecords reads it back from
                // the first decompressed byte.
                cardSwipeStream.WriteByte((byte)cardSwipes.Length);
                foreach(var cardSwipe in cardSwipes)
                {
                    cardSwipe.ToStream(cardSwipeStream);
                }

                using var outStream = new MemoryStream();
                using (var tinyStream = new System.IO.Compression.GZipStream(outStream, System.IO.Compression.CompressionMode.Compress))
                {
                    var cardSwipesBytes = cardSwipeStream.ToArray();
                    tinyStream.Write(cardSwipesBytes, 0, cardSwipesBytes.Length);
                }
                // outStream is read only after the GZipStream using block ends, because disposing
                // the gzip stream flushes the last compressed data. ToArray still works on the
                // closed MemoryStream.
                payload = outStream.ToArray();
            }
            catch(Exception e)
            {
                Logger.LogException(EventName, $"Error on compress card swipe records, {e.Message}", e);
            }

            return payload != null;
        }

        /// <summary>
        /// Reverses CompressCardSwipeRecords: the decompressed bytes start with a one-byte record
        /// count, followed by the records. An empty payload returns false with null. Once the list
        /// has been created, any later exception, such as invalid gzip data, is logged and the
        /// records parsed so far are returned with true.
        /// </summary>
        private bool DecompressCardSwipeRecords(byte[] payload,
            [NotNullWhen(true)] out List<CardSwipeRecord>? cardSwipes)
        {
            cardSwipes = null;
            try
            {
                if (payload.Length > 0)
                {
                    cardSwipes = new();
                    using MemoryStream payloadStream = new(payload);
                    using MemoryStream outStream = new();

                    using (var tinyStream = new System.IO.Compression.GZipStream(payloadStream, System.IO.Compression.CompressionMode.Decompress))
                    {
                        // The whole decompressed stream is copied out first, then parsed from the
                        // array with its own cursor starting at 1, just after the count byte.
                        tinyStream.CopyTo(outStream);
                        var outBytes = outStream.ToArray();
                        // If the decompressed output is empty, this index throws, and the catch
                        // below logs it.
                        int cardSwipeRecordCnt = outBytes[0];
                        int i = 1;

                        for (int j = 0; j < cardSwipeRecordCnt; j++)
                        {
                            CardSwipeRecord cardSwipeRecord = new();
                            cardSwipeRecord.Parse(outBytes, ref i);
                            cardSwipes.Add(cardSwipeRecord);
                        }

                        if (cardSwipeRecordCnt != cardSwipes.Count)
                        {
                            Logger.LogWarning(EventName, $"Decompress card swipe records count does not match, expected: {cardSwipeRecordCnt}, actual: {cardSwipes.Count}");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.LogException(EventName, $"Error on decompress card swipe records, {e.Message}", e);
            }

            return cardSwipes != null;
        }
    }
}
