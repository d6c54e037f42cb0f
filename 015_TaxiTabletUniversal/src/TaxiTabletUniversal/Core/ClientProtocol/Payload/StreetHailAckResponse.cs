/*
 * Decodes the street-hail acknowledgement payload: a reference, a job index and a flag word, then
 * optional fields that are read only when their flag bit is set. The flag word also stays in step
 * with the property setters, because assigning a non-zero amount, a ratio or a non-empty template
 * ID sets the matching bit and assigning zero clears it. Compressed text is decoded through the
 * base class repository and keyed by CityID. Money is exposed both as raw cents and as decimals.
 */
using TaxiTabletUniversal.Core.ClientProtocol.Compression;
using SoftMeterTariff = TaxiTabletUniversal.Core.State.SoftMeterTariff;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class StreetHailAckResponse : BaseCompressionPacket
    {

        public StreetHailAckResponse(CompressedTextRepository compressedTextRepository) : base(compressedTextRepository)
        {
        }

        #region Flags
        /// <summary>
        /// Each bit marks one optional field. Parse checks the bits in ascending order, so the
        /// fields must appear on the wire in that same order, and a new field must be read after
        /// those of lower bits.
        /// </summary>
        public enum StreetHailJobFlags
        {
            /// <summary>
            /// Send much more detailed tracking, to allow Vehicle Replay to track vehicle doing the stree hail+
            /// </summary>
            EnableDetailedTracking = 1 << 0,
            /// <summary>
            /// Deprecated (no longer supported)
            /// </summary>
            DisplayJobNumber = 1 << 1,

            /// <summary>
            /// Include a template ID with the street hail message so it can be stamped
            /// onto the Proof of Compliance for the street hail
            /// </summary>
            POCTemplateID = 1 << 2,
            /// <summary>
            /// Cafs3390 credit card processing fee
            /// </summary>
            CreditCardProcessingFeePresent = 1 << 3,
            CreditCardProcessingPercentagePresent = 1 << 4,
            CreditCardProcessingCapPresent = 1 << 5,
            SoftMeterSettingsPresent = 1 << 6,
            SoftMeterExtendedSettingsPresent = 1 << 7,
            DebitCardProcessingFeePresent = 1 << 8,
            DebitCardProcessingPercentagePresent = 1 << 9,
            DebitCardProcessingCapPresent = 1 << 10,
            TariffTypePresent = 1 << 11
        }
        #endregion

        #region Privates

        private int _streetHailRef;

        private ushort _jobIndex;

        /// <summary>
        /// Single source of which optional fields are present; the bool properties and the amount
        /// setters read and edit individual bits of it.
        /// </summary>
        private StreetHailJobFlags _jobFlag;

        private Int64 _bookingNumber;

        private int _creditCardProcessingFeeCents;

        private int _creditCardProcessingPercentage;

        private int _creditCardProcessingCapCents;
        private string _pocTemplateID = "";
        /// <summary>
        /// Defaults to 1 and is passed to DecompressText during Parse, so set it before parsing
        /// when the text belongs to another city.
        /// </summary>
        private int _cityID = 1;

        private UInt32 _DebitCardProcessingFee_cents;

        private UInt16 _DebitCardProcessingPercentage;

        private UInt32 _DebitCardProcessingCap_cents;
        #endregion
        /// <summary>
        /// Read-only: this bit changes only through JobFlag or Parse.
        /// </summary>
        public bool IsSoftMeterConfigPresent
        {
            get { return ((_jobFlag & StreetHailJobFlags.SoftMeterSettingsPresent) == StreetHailJobFlags.SoftMeterSettingsPresent); }
        }
        public bool IsSoftMeterExtendedSettingsPresent
        {
            get { return (_jobFlag & StreetHailJobFlags.SoftMeterExtendedSettingsPresent) > 0; }
            // Sets or clears just this bit and leaves the other flags untouched; the debit and
            // tariff properties below follow the same pattern.
            set
            {
                if (value)
                {
                    _jobFlag |= StreetHailJobFlags.SoftMeterExtendedSettingsPresent;
                }
                else
                {
                    _jobFlag &= (~StreetHailJobFlags.SoftMeterExtendedSettingsPresent);
                }
            }
        }
        public bool IsDebitCardProcessingFeePresent
		{
			get { return (_jobFlag & StreetHailJobFlags.DebitCardProcessingFeePresent) > 0; }
			set {
				if(value) {
					_jobFlag |= StreetHailJobFlags.DebitCardProcessingFeePresent;
				}else {
					_jobFlag &= (~StreetHailJobFlags.DebitCardProcessingFeePresent);
				}
			}
		}
        public bool IsDebitCardProcessingPercentagePresent
		{
			get { return (_jobFlag & StreetHailJobFlags.DebitCardProcessingPercentagePresent) > 0; }
			set {
				if(value) {
					_jobFlag |= StreetHailJobFlags.DebitCardProcessingPercentagePresent;
				}else {
					_jobFlag &= (~StreetHailJobFlags.DebitCardProcessingPercentagePresent);
				}
			}
		}
        public bool IsDebitCardProcessingCapPresent
		{
			get { return (_jobFlag & StreetHailJobFlags.DebitCardProcessingCapPresent) > 0; }
			set {
				if(value) {
					_jobFlag |= StreetHailJobFlags.DebitCardProcessingCapPresent;
				}else {
					_jobFlag &= (~StreetHailJobFlags.DebitCardProcessingCapPresent);
				}
			}
		}
        public bool IsTariffTypePresent
        {
            get { return (_jobFlag & StreetHailJobFlags.TariffTypePresent) > 0; }
            set {
                if (value)
                {
                    _jobFlag |= StreetHailJobFlags.TariffTypePresent;
                }
                else
                {
                    _jobFlag &= (~StreetHailJobFlags.TariffTypePresent);
                }
            }
        }
        public int StreetHailRef
		{
			get { return _streetHailRef; }
			set { _streetHailRef = value; }
		}
        public ushort JobIndex
		{
			get { return _jobIndex; }
			set { _jobIndex = value; }
		}
        public StreetHailJobFlags JobFlag
		{
			get { return _jobFlag; }
			set { _jobFlag = value; }
		}
        public Int64 BookingNumber
		{
			get { return _bookingNumber; }
			set
			{ 
				_bookingNumber = value; 
			}
		}
        public int CreditCardProcessingFeeCents
		{
			get { return _creditCardProcessingFeeCents; }
			set
			{ 
				_creditCardProcessingFeeCents = value;
				// A zero or negative amount clears the present bit, so the flag word reports the
				// fee as absent.
				if(value > 0) {
					_jobFlag |= StreetHailJobFlags.CreditCardProcessingFeePresent;
				}else {
					_jobFlag &= ~(StreetHailJobFlags.CreditCardProcessingFeePresent);
				}
			}
		}
        public decimal CreditCardProcessingRatio
		{
			set 
			{
				// Stored in ten-thousandths: 0.025 becomes 250, and the getter divides back to
				// 0.025. Convert.ToInt32 rounds, so 0.00004 becomes 0 and clears the flag.
				_creditCardProcessingPercentage = Convert.ToInt32(value*10000);
				if(_creditCardProcessingPercentage > 0) {
					_jobFlag |= StreetHailJobFlags.CreditCardProcessingPercentagePresent;
				}else {
					_jobFlag &= ~(StreetHailJobFlags.CreditCardProcessingPercentagePresent);
				}
			}
			get 
			{ 
				return ((decimal)(_creditCardProcessingPercentage))/10000; 
			}
		}
		public int CreditCardProcessingCapCents
		{
            get 
			{
				return _creditCardProcessingCapCents; 
			}
			set
			{ 
				_creditCardProcessingCapCents = value;
				if(value > 0) {
					_jobFlag |= StreetHailJobFlags.CreditCardProcessingCapPresent;
				}else {
					_jobFlag &= ~(StreetHailJobFlags.CreditCardProcessingCapPresent);
				}
			}
		}
		public string POCTemplateID 
		{
			get 
			{
				return _pocTemplateID;
			}
			set 
			{
				_pocTemplateID = value;
				// An empty string clears the bit.
				if(value.Length > 0) {
					_jobFlag |= StreetHailJobFlags.POCTemplateID;
				}else {
					_jobFlag &= ~(StreetHailJobFlags.POCTemplateID);
				}
			}
		}
		public int CityID 
		{
			get {return _cityID; }
			set {_cityID = value; }
		}

        #region Soft Meter Config
        public SoftMeterTariff SoftMeterTariff { get; set; }
        #endregion
		/// <summary>
		/// Test Interface - should only be used by the unit test.
		/// </summary>
		/// <param name="sourceBytes"></param>
		public void Parse(byte[] sourceBytes)
		{
            int parseIndex = 0;
            // Starts at offset 0 and discards the final offset.
            Parse(sourceBytes, ref parseIndex);
		}

        public void Parse(byte[] sourceBytes, ref int byteIndex)
		{
			// Reference and job index are two bytes each, high byte first; for example, bytes 0x01
			// 0x2C give 300.
			_streetHailRef = (sourceBytes[byteIndex++] << 8);
			_streetHailRef |= sourceBytes[byteIndex++];
			_jobIndex = (ushort)((sourceBytes[byteIndex++] << 8));
			_jobIndex |= sourceBytes[byteIndex++];

			MoreFlags flags = new MoreFlags();
			flags.Parse(sourceBytes, ref byteIndex);

			// Bits above TariffTypePresent are kept in _jobFlag, but no check below reads them.
			_jobFlag = (StreetHailJobFlags)flags.ToUInt32();

			if (((int)_jobFlag & (int)StreetHailJobFlags.DisplayJobNumber) > 0)
			{
				// The booking number arrives as compressed text and is converted to a number; text
				// that is not numeric makes Convert.ToInt64 throw.
				_bookingNumber = Convert.ToInt64(DecompressText(_cityID, sourceBytes, ref byteIndex));
			}

			if (((int)_jobFlag & (int)StreetHailJobFlags.POCTemplateID) > 0)
			{
				_pocTemplateID = DecompressText(_cityID, sourceBytes, ref byteIndex);
			}

            // Fee and cap are four bytes each, high byte first, OR-ed into the field's existing
            // value; for example, 00 00 01 F4 gives 500 cents.
            if ((_jobFlag & StreetHailJobFlags.CreditCardProcessingFeePresent) != 0)
            {
                for (int i = 24; i >= 0; i -= 8)
                {
                    _creditCardProcessingFeeCents |= (sourceBytes[byteIndex++] << i);
                }
            }

            // Two bytes on the ten-thousandths scale of CreditCardProcessingRatio: 00 FA gives
            // 250, a ratio of 0.025.
            if ((_jobFlag & StreetHailJobFlags.CreditCardProcessingPercentagePresent) != 0)
            {
                for (int i = 8; i >= 0; i -= 8)
                {
                    _creditCardProcessingPercentage |= (sourceBytes[byteIndex++] << i);
                }
            }

            if ((_jobFlag & StreetHailJobFlags.CreditCardProcessingCapPresent) != 0)
            {
                for (int i = 24; i >= 0; i -= 8)
                {
                    _creditCardProcessingCapCents |= (sourceBytes[byteIndex++] << i);
                }
            }

            if (IsSoftMeterConfigPresent)
			{
				// A new tariff is created here, and the extended block below parses into this same
				// object.
				SoftMeterTariff = new SoftMeterTariff ();
				SoftMeterTariff.ParseStandardConfiguration (sourceBytes, ref byteIndex);
			}
			if (IsSoftMeterExtendedSettingsPresent)
			{
				ushort configurationLength;
				ReadBigEndian (sourceBytes, ref byteIndex, out configurationLength);
				int expectedIndex = byteIndex;
				SoftMeterTariff.ParseExtendedConfiguration (sourceBytes, ref byteIndex, configurationLength, false);
				// The extended block has its own length prefix. Forcing the index to the end of
				// the block keeps the next field aligned even if the tariff parser reads fewer or
				// more bytes: with the index at 40 after the prefix and a length of 12, parsing
				// always resumes at 52.
				byteIndex = expectedIndex + configurationLength;
			}

			if (IsDebitCardProcessingFeePresent) 
			{
				ReadBigEndian (sourceBytes, ref byteIndex, out _DebitCardProcessingFee_cents);
			}

			if (IsDebitCardProcessingPercentagePresent) 
			{
				ReadBigEndian (sourceBytes, ref byteIndex, out _DebitCardProcessingPercentage);
			}

			if (IsDebitCardProcessingCapPresent) 
			{
				ReadBigEndian (sourceBytes, ref byteIndex, out _DebitCardProcessingCap_cents);
			}

			if(IsTariffTypePresent) 
			{
				// The operands are evaluated left to right, so the first byte read becomes the
				// high byte.
				TariffType = (ushort)(sourceBytes[byteIndex++]<<8|sourceBytes[byteIndex++]);
			}
		}
		/// <summary>
        /// Cafs3390
		/// </summary>
        public decimal DebitCardProcessingFee
		{
			get
			{
				// Derived from the raw cents value through Money.DecimalFromCents using the
				// current culture.
				return Money.DecimalFromCents(DebitCardProcessingFeeCents, AppState.CurrentCulture);
			}
		}

		/// <summary>
		/// Cafs3390
		/// </summary>
		public uint DebitCardProcessingFeeCents 
		{
			get 
			{
				return _DebitCardProcessingFee_cents;
			}
			set
			{ 
				_DebitCardProcessingFee_cents = value;
				if(value > 0) {
					_jobFlag |= StreetHailJobFlags.DebitCardProcessingFeePresent;
				}else {
					_jobFlag &= ~(StreetHailJobFlags.DebitCardProcessingFeePresent);
				}
			}
		}
        public decimal DebitCardProcessingRatio
		{
			set 
			{
                // Same ten-thousandths scale as the credit ratio, but Convert.ToUInt16 throws for
                // results outside 0..65535, so callers must keep the ratio between 0 and 6.5535.
                _DebitCardProcessingPercentage = Convert.ToUInt16(value * 10000);
				if(_DebitCardProcessingPercentage > 0) {
					_jobFlag |= StreetHailJobFlags.DebitCardProcessingPercentagePresent;
				}else {
					_jobFlag &= ~(StreetHailJobFlags.DebitCardProcessingPercentagePresent);
				}
			}
			get 
			{ 
				return ((decimal)(_DebitCardProcessingPercentage))/10000; 
			}
		}
		public uint DebitCardProcessingCapCents
		{
			get 
			{
				return _DebitCardProcessingCap_cents; 
			}
			set
			{ 
				_DebitCardProcessingCap_cents = value;
				if(value > 0) {
					_jobFlag |= StreetHailJobFlags.DebitCardProcessingCapPresent;
				}else {
					_jobFlag &= ~(StreetHailJobFlags.DebitCardProcessingCapPresent);
				}
			}
		}
        public decimal DebitCardProcessingCap
		{
			get
			{
				return Money.DecimalFromCents(DebitCardProcessingCapCents, AppState.CurrentCulture);
			}
		}
        /// <summary>
        /// Assigned only by Parse when TariffTypePresent is set; otherwise it keeps its previous
        /// value.
        /// </summary>
        public ushort TariffType { get; private set; }

    }
}
