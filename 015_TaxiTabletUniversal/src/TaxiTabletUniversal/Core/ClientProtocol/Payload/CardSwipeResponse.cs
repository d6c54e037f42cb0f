/*
 * Converts a card swipe response to and from bytes: a job index, a swipe sequence number and a
 * rules XML string, then a flags byte whose bits decide which optional fields follow, in bit
 * order. Parse reads the flags and then only the fields they mark. ToStream recomputes the booking
 * ID and POC template bits from the current values and keeps the other bits as they stood. It
 * stores the result back into Flags before writing fields, so the bit properties match what was
 * written. Discount and promotion figures are read into and written from BookingPromotion.
 */
using System;
using System.IO;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class CardSwipeResponse : BasePacket
    {

        private ushort _jobIndex;
        private ulong _bookingId;
        private byte _swipeSequenceNumber;
        private string _rulesXml;
        private string _POCTemplateId;
        private string _SignOnGlassSignatureUploadURL;
        /// <summary>
        /// Bit values of the flags byte; the optional fields follow on the wire in this same order.
        /// </summary>
        [Flags]
        enum ExtraFields
        {
            BookingIdPresent = 1,
            POCTemplateIdPresent = 2,
            SignOnGlassRequired = 4,
            DiscountInformationPresent = 8,
            CardTypePresent = 16
        }

        /// <summary>
        /// Set by Parse from the wire and rewritten by ToStream; every presence property reads from
        /// it.
        /// </summary>
        private ExtraFields Flags;

        public string AccountCardType { get; private set; }
        public MelbeMex.Taxi.WebAPI.Internal.Model.Mobile.BookingPromotionCodeResult BookingPromotion { get; set; } = JobPacket.CreateEmptyBookingPromotion();

        public CardSwipeResponse()
        {

        }

        /// <summary>
        /// Parse data stream and initialize the object properties.
        /// </summary>
        /// <param name="data">Data bytes to parse</param>
        public void Parse(byte[] data)

        {

            // Starts at the first byte of data.
            int index = 0;

            this.Parse(data, ref index);
        }


        /// <summary>
        /// Parse data stream and initialize the object properties.
        /// </summary>
        /// <param name="data">Data bytes to parse</param>
        public void Parse(byte[] data, ref int byteIndex)

        {
            this.ReadBigEndian(data, ref byteIndex, out _jobIndex);
            this.ReadBigEndian(data, ref byteIndex, out _swipeSequenceNumber);
            // The rules string is read with a limit of 4096, as are the two optional strings
            // below.
            this.ReadUTF8NullMaxLengthString(data, ref byteIndex, out _rulesXml, 4096);
         
            this.ReadBigEndian(data, ref byteIndex, out byte yob);
            this.Flags = (ExtraFields)yob;

            if (this.BookingIdPresent)
            {
                this.ReadBigEndian(data, ref byteIndex, out _bookingId);
            }

            if (this.POCTemplateIdPresent)
            {
                this.ReadUTF8NullMaxLengthString(data, ref byteIndex, out _POCTemplateId, 4096);
            }

            if (this.SignOnGlassRequired)
            {
                this.ReadUTF8NullMaxLengthString(data, ref byteIndex, out _SignOnGlassSignatureUploadURL, 4096);
            }

            // Discount, then promotion, each as a two-byte percentage in hundredths, a four-byte
            // value in cents and a four-byte maximum in cents, high byte first.
            if (this.IsDiscountOrPromotionPresent)
            {
                var text = new NullTerminatedText();
                text.Parse(data, ref byteIndex);

                this.BookingPromotion.DiscountDescription = text.Text;

                var discountPercent = 0;
                // Shifts of 8 then 0 read two bytes high first; 0x04, 0xE2 gives 1250, stored as
                // 12.50.
                for (int i = 8; i >= 0; i -= 8)
                {
                    discountPercent |= data[byteIndex++] << i;
                }

                this.BookingPromotion.Discount.Percentage = (decimal)discountPercent / 100;

                this.BookingPromotion.Discount.Value_cents = 0;
                // Shifts from 24 down to 0 assemble four bytes, high byte first.
                for (int i = 24; i >= 0; i -= 8)
                {
                    this.BookingPromotion.Discount.Value_cents |= data[byteIndex++] << i;
                }

                this.BookingPromotion.Discount.Maximum_cents = 0;
                for (int i = 24; i >= 0; i -= 8)
                {
                    this.BookingPromotion.Discount.Maximum_cents |= data[byteIndex++] << i;
                }

                var promotionPercent = 0;
                for (int i = 8; i >= 0; i -= 8)
                {
                    promotionPercent |= data[byteIndex++] << i;
                }

                this.BookingPromotion.Promotion.Percentage = (decimal)promotionPercent / 100;

                this.BookingPromotion.Promotion.Value_cents = 0;
                for (int i = 24; i >= 0; i -= 8)
                {
                    this.BookingPromotion.Promotion.Value_cents |= data[byteIndex++] << i;
                }

                this.BookingPromotion.Promotion.Maximum_cents = 0;
                for (int i = 24; i >= 0; i -= 8)
                {
                    this.BookingPromotion.Promotion.Maximum_cents |= data[byteIndex++] << i;
                }

            }

            if (this.IsCardTypePresent)
            {
                var text = new NullTerminatedText();
                text.Parse(data, ref byteIndex);

                AccountCardType = text.Text;
            }
        }

        //Convert the attributes of the object to a sequence of bytes
        public byte[] ToByte()
        {

            using (var stream = new MemoryStream())
            {
                ToStream(stream);
                return stream.ToArray();
            }

        }

        public void ToStream(Stream stream)
        {
            WriteBigEndian(stream, this._jobIndex);
            WriteBigEndian(stream, this._swipeSequenceNumber);
            WriteUTF8NullTerminatedString(stream, this._rulesXml, 0);

            // Clears the booking ID and POC template bits so they reflect only the current values;
            // the sign-on glass, discount and card type bits carry over from Flags.
            byte yob = (byte)(this.Flags & ~(ExtraFields.BookingIdPresent | ExtraFields.POCTemplateIdPresent));
            // A booking ID of 0 counts as absent and is not written.
            if (this._bookingId != 0)
            {
                yob |= (int)ExtraFields.BookingIdPresent;
            }

            if (this._POCTemplateId != null && this._POCTemplateId.Length > 0)
            {
                yob |= (int)ExtraFields.POCTemplateIdPresent;
            }
            WriteBigEndian(stream, yob);
            // Saved so the properties tested below, and read after this call, agree with the byte
            // just written.
            this.Flags = (ExtraFields)yob;

            if (this.BookingIdPresent)
            {
                WriteBigEndian(stream, this._bookingId);
            }

            if (this.POCTemplateIdPresent)
            {
                WriteUTF8NullTerminatedString(stream, this._POCTemplateId, 0);
            }

            if (this.SignOnGlassRequired)
            {
                WriteUTF8NullTerminatedString(stream, this._SignOnGlassSignatureUploadURL, 0);
            }

            // Booking Promotion fields
            if (this.IsDiscountOrPromotionPresent)
            {
                var description = new NullTerminatedText(this.BookingPromotion.DiscountDescription);
                description.ToStream(stream);

                // The percentage is scaled to hundredths and truncated by the int cast, so 12.5
                // becomes 1250, written as two bytes high first; the cent values below go out as
                // four bytes each.
                var discountPercent = (int)(this.BookingPromotion.Discount.Percentage * 100);
                for (int i = 8; i >= 0; i -= 8)
                {
                    stream.WriteByte((byte)(discountPercent >> i));
                }

                for (int i = 24; i >= 0; i -= 8)
                {
                    stream.WriteByte((byte)(this.BookingPromotion.Discount.Value_cents >> i));
                }

                for (int i = 24; i >= 0; i -= 8)
                {
                    stream.WriteByte((byte)(this.BookingPromotion.Discount.Maximum_cents >> i));
                }


                var promotionPercent = (int)(this.BookingPromotion.Promotion.Percentage * 100);
                for (int i = 8; i >= 0; i -= 8)
                {
                    stream.WriteByte((byte)(promotionPercent >> i));
                }

                for (int i = 24; i >= 0; i -= 8)
                {
                    stream.WriteByte((byte)(this.BookingPromotion.Promotion.Value_cents >> i));
                }

                for (int i = 24; i >= 0; i -= 8)
                {
                    stream.WriteByte((byte)(this.BookingPromotion.Promotion.Maximum_cents >> i));
                }
            }

            if (this.IsCardTypePresent)
            {
                var cardType = new NullTerminatedText(AccountCardType);
                cardType.ToStream(stream);
            }


        }

        /// <summary>
        /// Gets or sets the job index
        /// </summary>
        public ushort JobIndex
        {
            get
            {

                return _jobIndex;
            }
            set
            {
                _jobIndex = value;
            }
        }



        /// <summary>
        /// Gets or sets the bookingId
        /// </summary>
        public ulong BookingId
        {
            get
            {

                return _bookingId;
            }
            set
            {
                _bookingId = value;
            }
        }


        /// <summary>
        /// Gets or sets the SwipeSequenceNumber
        /// </summary>
        public byte SwipeSequenceNumber
        {
            get
            {
                return _swipeSequenceNumber;
            }
            set
            {
                _swipeSequenceNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the string of the rules in XML
        /// </summary>
        public string RulesXml
        {
            get
            {
                return _rulesXml;
            }
            set
            {
                _rulesXml = value;
            }
        }



        /// <summary>
        /// Gets or sets the POC template id
        /// </summary>
        public string POCTemplateId
        {
            get
            {
                return _POCTemplateId;
            }
            set
            {
                _POCTemplateId = value;
            }
        }


        /// <summary>
        /// Returns true if the BookingId field should be parsed
        /// </summary>
        public bool BookingIdPresent
        {
            get
            {
                // Masks out the booking ID bit; each bit property below tests its own bit the same
                // way.
                return (byte)(this.Flags & ExtraFields.BookingIdPresent) == (int)ExtraFields.BookingIdPresent;
            }
        }


        /// <summary>
        /// Returns true if the POCTemplateId field should be parsed
        /// </summary>
        public bool POCTemplateIdPresent
        {
            get
            {
                return (byte)(this.Flags & ExtraFields.POCTemplateIdPresent) == (int)ExtraFields.POCTemplateIdPresent;

            }
        }

        public bool SignOnGlassRequired
        {
            get
            {
                return (byte)(this.Flags & ExtraFields.SignOnGlassRequired) == (int)ExtraFields.SignOnGlassRequired;
            }
        }

        public bool IsDiscountOrPromotionPresent
        {
            get
            {
                return (byte)(Flags & ExtraFields.DiscountInformationPresent) == (int)ExtraFields.DiscountInformationPresent;
            }
        }

        public bool IsCardTypePresent
        {
            get
            {
                return (byte)(Flags & ExtraFields.CardTypePresent) == (int)ExtraFields.CardTypePresent;
            }
        }

        /// <summary>
        /// Read-only, set only by Parse.
        /// </summary>
        public string SignOnGlassSignatureUploadURL
        {
            get
            {
                return _SignOnGlassSignatureUploadURL;
            }
        }
    }
}
