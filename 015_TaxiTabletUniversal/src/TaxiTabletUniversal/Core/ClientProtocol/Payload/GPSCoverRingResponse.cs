/*
 * Decodes a cover-ring job offer from a byte array into fields exposed as properties, and keeps a
 * FieldsPresent bit set that records which optional parts exist. Parse walks the bytes with one
 * running index. It first reads a fixed header: index, areas, pickup location, tolerances,
 * conditions, ring/pay back and grading. Then come a counted list of next actions, a MoreFlags
 * block, and optional fields, each read only when its bit is set, in a fixed order that must match
 * the sender's layout. CityID is passed to every text and address decompression, so it must be set
 * before Parse. Many property setters raise the matching FieldsPresent bit when given a non-empty
 * or positive value, and a few clear it again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using TaxiTabletUniversal.Core.ClientProtocol.Compression;

using CoverResponseFlags = TaxiTabletUniversal.Core.ClientProtocol.Payload.GPSCoverRingResponse.FieldsPresent;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    /// <summary>
    /// Parse does not reset fields or empty the action list first, so values from an earlier Parse
    /// stay unless the new packet overwrites them.
    /// </summary>
    public class GPSCoverRingResponse : BaseCompressionPacket, IRequiresAllowUnScaledMIF
    {
        #region Enums and Constants

        /// <summary>
        /// Length of the Statistics update bytes
        /// </summary>
        private const int GPS_COV_RING_STATS_UPDATE_LENGTH = 6;

        #endregion

        #region Member variables


        private int _indexNumber   = 0;            // Job index number 

        private int _areaNumber    = 0;            // Issuing area number.
        private int _destArea      = 0;            // Destination area
        /// <summary>
        /// Read by ScaledMIFReader using the reference and multiplier from AppState.Location, so
        /// those must be set before Parse runs.
        /// </summary>
        private MIF _pickupMIF;                    // Pickup Location / MIF
        private MIF _destinationMIF;               // Destination Location / MIF


        /// <summary>
        /// Parse stores the wire value multiplied by 50, so this holds metres, not the raw count.
        /// </summary>
        private int _autoCoverToleranceMeters = 0;   // Cover tolerance meters
        private int _showCoverToleranceMeters = 0;   // Show cover tolerance meters

        /// <summary>
        /// Filled from five bytes on the wire, so only the low 40 bits are ever set by Parse.
        /// </summary>
        private UInt64 _jobConditions = 0;              // Job conditions / mode

        /// <summary>
        /// Parse takes this from the high nibble of a shared byte, giving 0 to 15.
        /// </summary>
        private int _ringBack = 0;                      // Maximum Ring Back
        /// <summary>
        /// Low nibble of the same byte as _ringBack, also 0 to 15.
        /// </summary>
        private int _payBack = 0;                       // Ring range before showing the ringback amount to the touch screen
        private int _grading = 0;                       // Next job grade

        private int _numberOfPassenger = 0;

        private int _auctionValue = 0;

        private bool _jobIsPrebooking = false;
        private bool _showRingBack = false;
        private bool _showPayBack = false;
        private bool _showDestination = false;
        private bool _showAuctionValue = false;

        private int _timerOffSet = 0;                   // Timer / Off set 

        /// <summary>
        /// Count byte from the packet; Parse reads exactly this many next-action entries.
        /// </summary>
        private int _numberOfActions = 0;               // Maximum numeber of actions to perform

        private bool _dateTimeFieldPresent = false;
        private bool _destSuburbPresent = false;
        private bool _auctionPricePresent = false;

        private DateTime _dateTimeField = DateTime.MinValue;// Date and time field


        private decimal _auctionPrice = 0;              // Auction price

        /// <summary>
        /// Parse writes GPS_COV_RING_STATS_UPDATE_LENGTH entries into this array by index, so it
        /// must hold at least six elements.
        /// </summary>
        private int[] _shortStatisticsUpdate = null;    // Bytes used to update the area statistics

        private int _payloadLength = 0;                 // Length of the payload 

        /// <summary>
        /// Compress / Decompress flags.
        /// </summary>
        FieldsPresent _fieldFlags = 0;

        /// <summary>
        /// Next actions decoded from the packet
        /// </summary>
        List<NextAction> _nextActions = new List<NextAction>();
        string _productType = "";
        int _rosterDistrict;
        RosterFlagsEnum _rosterVehicleType = RosterFlagsEnum.NonRoster;
        string _serviceType = "";
        string _paymentType = "";
        string _pickupPlaceName = String.Empty;
        string _productCode = String.Empty;
        string _paymentCode = String.Empty;
        private string _serviceCode = String.Empty;

        /// <summary>
        /// Pickup address
        /// </summary>
        protected CompressedAddress _pickupAddress = new CompressedAddress();

        /// <summary>
        /// Destination address
        /// </summary>
        protected CompressedAddress _destinationAddress = new CompressedAddress();


        #endregion

        #region Constructors 

        /// <summary>
        /// The six-element statistics array made here is the buffer Parse fills later.
        /// </summary>
        public GPSCoverRingResponse(CompressedTextRepository compressedTextRepository) :
            base(compressedTextRepository)
        {
            _shortStatisticsUpdate = new int[GPS_COV_RING_STATS_UPDATE_LENGTH];
            _nextActions.Clear();
        }
        #endregion    






        #region Public Properties

        /// <summary>
        /// Defaults to 1. Parse copies it onto both addresses and passes it to every DecompressText
        /// call, so set it before Parse.
        /// </summary>
        private int _cityID = 1;

        /// <summary>
        /// City ID used for decoding text.
        /// </summary>
        public int CityID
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
        /// Gets or sets the index number
        /// </summary>
        public int IndexNumber
        {
            get
            {
                return _indexNumber;
            }
            set
            {
                _indexNumber = value;
            }
        }


        /// <summary>
        /// Gets or sets the area number
        /// </summary>
        public int AreaNumber
        {
            get
            {
                return _areaNumber;
            }
            set
            {
                _areaNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets the destination area number
        /// </summary>
        public int DestArea
        {
            get
            {
                return _destArea;
            }
            set
            {
                _destArea = value;
            }
        }

        /// <summary>
        /// Gets or sets the pickup location's MIF
        /// </summary>
        public MIF PickupMIF
        {
            get
            {
                return _pickupMIF;
            }
            set
            {
                _pickupMIF = value;
            }
        }

        /// <summary>
        /// Gets or sets the destination location's MIF.
        /// </summary>
        public MIF DestinationMIF
        {
            get
            {
                return _destinationMIF;
            }
            set
            {
                _destinationMIF = value;
                // Only a valid MIF raises DestinationMIFPresent, and nothing here clears it, so
                // assigning an invalid MIF afterwards leaves the bit set.
                if (value.IsValidMIF())
                {
                    _fieldFlags = _fieldFlags | CoverResponseFlags.DestinationMIFPresent;
                }
            }
        }

        public bool CustomerContactable
        {
            get
            {
                // Stored only as a bit in _fieldFlags, with no separate backing field.
                return (_fieldFlags & CoverResponseFlags.CustomerContactable) > 0;
            }

            set
            {
                if (value)
                {
                    // set specfiied bit
                    _fieldFlags = _fieldFlags | CoverResponseFlags.CustomerContactable;
                }
                else
                {
                    // The complement of a uint flag is wrapped in unchecked to clear just this one
                    // bit and keep all others.
                    _fieldFlags = unchecked(_fieldFlags & ~CoverResponseFlags.CustomerContactable);
                }
            }
        }


        public string PickupPlaceName
        {
            get
            {
                return _pickupPlaceName;
            }
            set
            {
                _pickupPlaceName = value;
                // Sets the presence bit for a non-empty name but never clears it, so assigning an
                // empty string later leaves the bit on.
                if (!string.IsNullOrEmpty(value))
                {
                    _fieldFlags = _fieldFlags | CoverResponseFlags.PickupPlaceNamePresent;
                }
            }
        }


        /// <summary>
        /// If Payment Code specified, save it and set flag.
        /// </summary>
        public string PaymentCode
        {
            get
            {
                return _paymentCode;
            }
            set
            {
                _paymentCode = value;
                // Same pattern as the other code setters: the bit is raised only for a non-empty
                // value and is never cleared here.
                if (!string.IsNullOrEmpty(value))
                {
                    _fieldFlags = _fieldFlags | CoverResponseFlags.PaymentMethodCodePresent;
                }
            }
        }

        /// <summary>
        /// Service Code.
        /// </summary>
        public string ServiceCode
        {
            get
            {
                return _serviceCode;
            }
            set
            {
                _serviceCode = value;
                if (!string.IsNullOrEmpty(value))
                {
                    _fieldFlags = _fieldFlags | CoverResponseFlags.ServiceCodePresent;
                }
            }
        }

        /// <summary>
        /// Gets or sets the product code.
        /// </summary>
        public string ProductCode
        {
            get
            {
                return _productCode;
            }
            set
            {
                _productCode = value;
                if (!string.IsNullOrEmpty( value))
                {
                    _fieldFlags = _fieldFlags | CoverResponseFlags.ProductCodePresent;
                }
            }
        }


        /// <summary>
        /// Gets or sets the auto cover tolerance meters
        /// </summary>
        public int AutoCoverToleranceMeters
        {
            get
            {
                return _autoCoverToleranceMeters;
            }
            set
            {
                _autoCoverToleranceMeters = value;
            }
        }

        /// <summary>
        /// Gets or sets the auto show tolerance meters
        /// </summary>
        public int ShowCoverToleranceMeters
        {
            get
            {
                return _showCoverToleranceMeters;
            }
            set
            {
                _showCoverToleranceMeters = value;
            }
        }

        /// <summary>
        /// Gets or sets the jon conditions / mode
        /// </summary>
        public UInt64 JobConditions
        {
            get
            {
                return _jobConditions;
            }
            set
            {
                _jobConditions = value;
            }
        }

        /// <summary>
        /// Gets or sets the ring back value
        /// </summary>
        public int RingBack
        {
            get
            {
                return _ringBack;
            }
            set
            {
                _ringBack = value;
            }
        }

        /// <summary>
        /// Gets or sets the tolerance for paybacks
        /// </summary>
        public int PayBack
        {
            get
            {
                return _payBack;
            }
            set
            {
                _payBack = value;
            }
        }

        /// <summary>
        /// Gets of sets the grading for the next job
        /// </summary>
        public int Grading
        {
            get
            {
                return _grading;
            }
            set
            {
                _grading = value;
            }
        }

        /// <summary>
        /// Gets or sets the number of actions being requested
        /// </summary>
        public int NumberOfActions
        {
            get
            {
                return _numberOfActions;
            }
            set
            {
                _numberOfActions = value;
            }
        }

        public NextAction[] Actions
        {
            get { return _nextActions.ToArray(); }
        }

        /// <summary>
        /// Gets or sets whether or not the date and time field is present
        /// </summary>
        public bool DateTimeFieldPresent
        {
            get
            {
                return _dateTimeFieldPresent;
            }
            set
            {
                _dateTimeFieldPresent = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not the dest suburb name is present
        /// </summary>
        public bool DestSuburbPresent
        {
            get
            {
                return _destSuburbPresent;
            }
            set
            {
                _destSuburbPresent = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not the auction price is present
        /// </summary>
        public bool AuctionPricePresent
        {
            get
            {
                return _auctionPricePresent;
            }
            set
            {
                _auctionPricePresent = value;
            }
        }

        /// <summary>
        /// Date time field
        /// </summary>
        public DateTime DateTimeField
        {
            get
            {
                return _dateTimeField;
            }
            set
            {
                _dateTimeField = value;
            }
        }

        /// <summary>
        /// Gets or sets the Auction Price 
        /// </summary>
        public decimal AuctionPrice
        {
            get
            {
                return _auctionPrice;
            }
            set
            {
                _auctionPrice = value;
                // Updates only the boolean; the AuctionPricePresent bit in _fieldFlags is raised
                // by AuctionValue instead.
                _auctionPricePresent = (_auctionPrice > 0) ? true : false;
            }
        }

        /// <summary>
        /// Gets of sets the update statistics bytes
        /// </summary>
        public int[] ShortUpdateStatistics
        {
            get
            {
                return _shortStatisticsUpdate;
            }
            // Parse writes six entries through this reference, so a shorter or null array makes
            // Parse throw.
            set
            {
                _shortStatisticsUpdate = value;
            }
        }

        /// <summary>
        /// Gets or sets payload length.
        /// </summary>
        public int PayLoadLength
        {
            get
            {
                return _payloadLength;
            }
            set
            {
                _payloadLength = value;
            }
        }

        /// <summary>
        /// Gets the pickup address
        /// </summary>
        public CompressedAddress PickupAddress
        {
            get
            {
                return _pickupAddress;
            }
        }

        /// <summary>
        /// DateTime.MinValue marks "no pickup time"; the setter clears PickupTimePresent when given
        /// it.
        /// </summary>
        DateTime _pickupTime = DateTime.MinValue;
        /// <summary> 
        /// Gets or sets the pickup time.
        /// </summary>
        public DateTime PickupTime
        {
            get
            {
                return _pickupTime;
            }
            set
            {
                _pickupTime = value;
                // Unlike most setters here, this one both raises and clears its bit, so FieldFlags
                // always follows the current value.
                if (_pickupTime != DateTime.MinValue)
                {
                    _fieldFlags = _fieldFlags | CoverResponseFlags.PickupTimePresent;
                }
                else
                {
                    _fieldFlags = unchecked(_fieldFlags & ~CoverResponseFlags.PickupTimePresent);
                }
            }
        }

        /// <summary>
        /// Gets the Destination Address
        /// </summary>
        public CompressedAddress DestinationAddress
        {
            get
            {
                return _destinationAddress;
            }
        }

        /// <summary>
        /// Gets the Field flags after compression / decompression
        /// </summary>
        public FieldsPresent FieldFlags
        {
            get
            {
                return _fieldFlags;
            }
        }

        public int RosterDistrict
        {
            get
            {
                return _rosterDistrict;
            }
            set
            {
                _rosterDistrict = value;
            }
        }

        public RosterFlagsEnum RosterVehicle_Type
        {
            get
            {
                return _rosterVehicleType;
            }
            set
            {
                _rosterVehicleType = value;

            }
        }

        public string ProductType
        {
            get
            {
                return _productType;
            }
            set
            {
                _productType = value;

                // Bit raised only when the string has characters; an empty string leaves any
                // earlier bit in place.
                if (value.Length > 0)
                {
                    _fieldFlags = _fieldFlags | CoverResponseFlags.ProductTypePresent;
                }
            }
        }

        public string ServiceType
        {
            get
            {
                return _serviceType;
            }
            set
            {
                _serviceType = value;

                if (value.Length > 0)
                {
                    _fieldFlags = _fieldFlags | CoverResponseFlags.ServiceTypePresent;
                }
            }
        }

        public int AuctionValue
        {
            get
            {
                return _auctionValue;
            }
            set
            {
                _auctionValue = value;
                // A positive value raises AuctionPricePresent; zero or negative leaves the bit as
                // it was.
                if (value > 0)
                {
                    _fieldFlags = _fieldFlags | CoverResponseFlags.AuctionPricePresent;
                }
            }
        }

        public bool JobIsPrebooking
        {
            get
            {
                return _jobIsPrebooking;
            }
            set
            {
                _jobIsPrebooking = value;
                if (value)
                {
                    _fieldFlags = _fieldFlags | CoverResponseFlags.JobIsPrebooking;
                }
            }
        }

        public bool ShowRingBack
        {
            get
            {
                return _showRingBack;
            }
            set
            {
                _showRingBack = value;
                if (value)
                {
                    _fieldFlags = _fieldFlags | CoverResponseFlags.ShowRingBack;
                }
            }
        }

        public bool ShowPayBack
        {
            get
            {
                return _showPayBack;
            }
            set
            {
                _showPayBack = value;
                if (value)
                {
                    _fieldFlags = _fieldFlags | CoverResponseFlags.ShowPayBack;
                }
            }
        }

        public bool ShowDestination
        {
            get
            {
                return _showDestination;
            }
            set
            {
                _showDestination = value;
                if (value)
                {
                    _fieldFlags = _fieldFlags | CoverResponseFlags.ShowDestination;
                }
            }
        }


        public bool ShowAuctionValue
        {
            get
            {
                return _showAuctionValue;
            }
            set
            {
                _showAuctionValue = value;
                if (value)
                {
                    _fieldFlags = _fieldFlags | CoverResponseFlags.ShowAuctionValue;
                }
            }
        }

        public string PaymentType
        {
            get
            {
                return _paymentType;
            }
            set
            {
                _paymentType = value;

                if (value.Length > 0)
                {
                    _fieldFlags = _fieldFlags | CoverResponseFlags.PaymentTypePresent;
                }
            }
        }

        public int NumberOfPassenger
        {
            get
            {
                return _numberOfPassenger;
            }
            set
            {
                _numberOfPassenger = value;

                if (value > 0)
                {
                    _fieldFlags = _fieldFlags | CoverResponseFlags.NumberOfPassengerPresent;
                }
            }
        }

        public int TimerOffSet
        {
            get
            {
                return _timerOffSet;
            }
            set
            {
                _timerOffSet = value;
                // Zero or negative clears TimerOffsetPresent, so 0 cannot be sent as an explicit
                // offset.
                if (value > 0)
                {
                    _fieldFlags = _fieldFlags | CoverResponseFlags.TimerOffsetPresent;
                }
                else
                {
                    _fieldFlags = unchecked(_fieldFlags & ~CoverResponseFlags.TimerOffsetPresent);
                }
            }
        }


        /// <summary>
        /// -1 marks "not set"; the setter sets the presence bit only for positive values, so 0
        /// clears it.
        /// </summary>
        int _fleetSequenceNumber = -1;

        public int FleetSequenceNumber
        {
            get
            {
                return _fleetSequenceNumber;
            }
            set
            {
                _fleetSequenceNumber = value;
                if (value > 0)
                {
                    _fieldFlags = _fieldFlags | CoverResponseFlags.FleetSequenceNumberPresent;
                }
                else
                {
                    _fieldFlags = unchecked(_fieldFlags & ~CoverResponseFlags.FleetSequenceNumberPresent);
                }
            }
        }

        /// <summary>
        /// Int16.MinValue is the unset default, but the setter raises the presence bit for any
        /// assigned value, including that one.
        /// </summary>
        short _driverPointsRequired = Int16.MinValue;
        public short DriverPointsRequired
        {
            get
            {
                return _driverPointsRequired;
            }
            set
            {
                _driverPointsRequired = value;
                _fieldFlags = _fieldFlags | CoverResponseFlags.DriverPointsRequiredPresent;
            }
        }

        public CoverJobDisplayPriority DisplayPriority
        {
            get
            {
                // Two flag bits form a 0 to 3 value: DisplayPriorityBit0 gives 0x01 and
                // DisplayPriorityBit1 gives 0x02, so both bits set yields 3.
                int result = 0;
                if ((_fieldFlags & CoverResponseFlags.DisplayPriorityBit0) > 0)
                {
                    result = result | 0x01;
                }
                if ((_fieldFlags & CoverResponseFlags.DisplayPriorityBit1) > 0)
                {
                    result = result | 0x02;
                }
                return (CoverJobDisplayPriority)result;
            }
            set
            {
                CoverJobDisplayPriority newPri = value;

                // The ExcludeTones and ExcludeFilter members map onto the two priority bits. The
                // setter only sets bits and never clears them, so lowering a priority has no
                // effect.
                if ((value & CoverJobDisplayPriority.ExcludeTones) > 0)
                {
                    _fieldFlags = _fieldFlags | CoverResponseFlags.DisplayPriorityBit0;
                }
                if ((newPri & CoverJobDisplayPriority.ExcludeFilter) > 0)
                {
                    _fieldFlags = _fieldFlags | CoverResponseFlags.DisplayPriorityBit1;
                }
            }
        }




        #endregion

        #region IPayload implementation
        /// <summary>
        /// Reads with no length checks, so a packet shorter than its flags imply throws
        /// IndexOutOfRangeException partway through and leaves some fields updated.
        /// </summary>
        public void Parse(byte[] sourceBytes)
        {
            int idx = 0;

            // Index number.
            _indexNumber = Convert.ToInt32((sourceBytes[idx++] << 8) & 0xFF00);
            // Two bytes big-endian: 0x01, 0x2C gives 256 + 44 = 300.
            _indexNumber += Convert.ToInt32((sourceBytes[idx++]));

            // Area numbers.
            int combinedVal = 0;
            // Three bytes form a 24-bit big-endian value that is split into two 12-bit areas, each
            // in the range 0 to 4095.
            for (int i = 2; i >= 0; --i)
            {
                combinedVal = combinedVal | Convert.ToInt32((sourceBytes[idx++]) << (i * 8));
            }
            // Example: bytes 0x01, 0x20, 0x05 give 0x012005, so area 0x012 = 18 and destination
            // 0x005 = 5.
            _areaNumber = (combinedVal >> 12) & 0xFFF;
            _destArea = combinedVal & 0xFFF;


            // The pickup location sits at a fixed place in the header, right after the area bytes.
            _pickupMIF = ScaledMIFReader.ReadLocation(sourceBytes, ref idx, AppState.Location.RefLatLon, AppState.Location.MultLatLon);

            int tolerance = Convert.ToInt32((sourceBytes[idx++]) << 8);
            tolerance |= Convert.ToInt32(sourceBytes[idx++]);
            // The wire unit is 50 m: bytes 0x00, 0x04 give 4, stored as 200.
            _autoCoverToleranceMeters = tolerance * 50;

            int showTolerance = Convert.ToInt32(sourceBytes[idx++] << 8);
            showTolerance |= Convert.ToInt32(sourceBytes[idx++]);
            _showCoverToleranceMeters = showTolerance * 50;

            _jobConditions = 0;
            // Five bytes big-endian, highest byte first, shifted by 32, 24, 16, 8 and 0 bits into
            // the 64-bit field.
            for (int i = 4; i >= 0; --i)
            {
                _jobConditions = _jobConditions | (Convert.ToUInt64(sourceBytes[idx++]) << (i * 8));
            }

            // Example: byte 0x35 gives ring back 3 and pay back 5. idx advances only on the second
            // read, because both nibbles come from this one byte.
            _ringBack = Convert.ToInt32((sourceBytes[idx] & 0xF0) >> 4);
            _payBack = Convert.ToInt32(sourceBytes[idx++] & 0x0F);

            _grading = Convert.ToInt32(sourceBytes[idx++]);

            _numberOfActions = Convert.ToInt32(sourceBytes[idx++]);

            // Each entry is two bytes (seconds, dispatch number) or three when the dispatch number
            // is 128 or more. The second byte is peeked at idx + 1 before anything is consumed, to
            // pick the size.
            for (int i = 0; i < _numberOfActions; i++)
            {
                // This test tells us what size of nextaction object we're dealing with.
                // < 128: 1 byte for actionbyte, else 2 byte action byte.
                if (sourceBytes[idx + 1] >= 128)
                {
                    if (sourceBytes[idx + 1] == 128 || sourceBytes[idx + 1] == 129)
                    {
                        // This is a custom action, action data is multiplied by 50.
                        AddNextActions(sourceBytes[idx++] * 15, sourceBytes[idx++], (sourceBytes[idx++] * 50));
                    }
                    else
                    {
                        AddNextActions(sourceBytes[idx++] * 15, sourceBytes[idx++], (sourceBytes[idx++]));
                    }
                }
                else
                {
                    // Two-byte form: the data is 0 and idx moves on by two.
                    AddNextActions(sourceBytes[idx++] * 15, sourceBytes[idx++], 0);
                }
            }

            MoreFlags flags = new MoreFlags();
            // MoreFlags reads a variable-length flag block and advances idx past it. Its bits
            // become FieldsPresent, which decides every optional read below.
            flags.Parse(sourceBytes, ref idx);

            _fieldFlags = (FieldsPresent)flags.ToUInt32();

            if ((_fieldFlags & CoverResponseFlags.RosterBytePresent) != 0)
            {
                // Example: byte 0x1D (0b00011101) gives district 7 from the top six bits and
                // vehicle type 1 from the low two.
                byte posAndTypeByte = sourceBytes[idx++];

                _rosterDistrict = Convert.ToInt32(posAndTypeByte >> 2);

                _rosterVehicleType = (RosterFlagsEnum)(posAndTypeByte & 0x03);
            }

            if ((_fieldFlags & CoverResponseFlags.TimerOffsetPresent) != 0)
            {
                _timerOffSet = (sourceBytes[idx++] << 8);
                _timerOffSet |= sourceBytes[idx++];
            }

            if ((_fieldFlags & CoverResponseFlags.PickupTimePresent) != 0)
            {
                // The decoded time is converted to local time before it is stored.
                _pickupTime = DateTimeEncoder.Decompress(sourceBytes, ref idx).ToLocalTime();
            }

            _pickupAddress.CityID = _cityID;
            // The pickup address has no flag and is always read; the CityID must be on the address
            // before decompressing.
            DecompressAddress(_pickupAddress, sourceBytes, ref idx);

            // CityID is assigned even when the destination address is absent, so the object
            // carries the city either way.
            _destinationAddress.CityID = _cityID;
            if ((_fieldFlags & CoverResponseFlags.DestinationAddressPresent) != 0)
            {
                DecompressAddress(_destinationAddress, sourceBytes, ref idx);
            }

            // Auction Price
            if ((_fieldFlags & CoverResponseFlags.AuctionPricePresent) != 0)
            {
                // Two bytes big-endian: the top seven bits (after >> 9) are dollars and the low
                // seven bits are cents.
                int auctionCombVal = (sourceBytes[idx++] << 8) | sourceBytes[idx++];

                int optionDollars = auctionCombVal >> 9;

                int optionCents = auctionCombVal & 0x7f;

                // Example: bytes 0x0A, 0x19 give 2585, so 2585 >> 9 = 5 dollars and 2585 & 0x7F =
                // 25 cents, stored as 5.25.
                _auctionPrice = Convert.ToDecimal(optionDollars) + (Convert.ToDecimal(optionCents) / 100);
            }

            // Product Type.
            if ((_fieldFlags & CoverResponseFlags.ProductTypePresent) != 0)
            {
                // Decompress the compressed product type code.
                _productType = DecompressText(_cityID, sourceBytes, ref idx);
            }

            // Service Type.
            if ((_fieldFlags & CoverResponseFlags.ServiceTypePresent) != 0)
            {
                // Decompress the compressed service type.
                _serviceType = DecompressText(_cityID, sourceBytes, ref idx);
            }

            //Number of Passengers
            if ((_fieldFlags & CoverResponseFlags.NumberOfPassengerPresent) != 0)
            {
                _numberOfPassenger = sourceBytes[idx++];
            }

            // Payment Type
            if ((_fieldFlags & CoverResponseFlags.PaymentTypePresent) != 0)
            {
                // Decompress the payment type.
                _paymentType = DecompressText(_cityID, sourceBytes, ref idx);
            }

            //Fleet Sequence Number
            if ((_fieldFlags & CoverResponseFlags.FleetSequenceNumberPresent) != 0)
            {
                // One byte, so 0 to 255 here, although the property can hold more.
                _fleetSequenceNumber = sourceBytes[idx++];
            }

            if ((_fieldFlags & CoverResponseFlags.DriverPointsRequiredPresent) != 0)
            {
                // Big-endian and signed: a high byte of 0x80 or more makes the result negative,
                // e.g. 0xFF, 0x00 gives -256.
                _driverPointsRequired = (short)(sourceBytes[idx++] << 8);
                _driverPointsRequired |= Convert.ToInt16(sourceBytes[idx++]);
            }

            // These booleans are only ever set true here, never cleared, so a reused instance
            // keeps earlier true values.
            if ((_fieldFlags & CoverResponseFlags.ShowRingBack) > 0)
                _showRingBack = true;

            if ((_fieldFlags & CoverResponseFlags.ShowPayBack) > 0)
                _showPayBack = true;

            if ((_fieldFlags & CoverResponseFlags.ShowDestination) > 0)
                _showDestination = true;

            if ((_fieldFlags & CoverResponseFlags.ShowAuctionValue) > 0)
                _showAuctionValue = true;

            if ((_fieldFlags & CoverResponseFlags.JobIsPrebooking) > 0)
                _jobIsPrebooking = true;

            if ((_fieldFlags & CoverResponseFlags.DestinationMIFPresent) != 0)
            {
                // This location comes after the flagged text fields above and before the
                // statistics bytes, so its position depends on which earlier fields were present.
                _destinationMIF = ScaledMIFReader.ReadLocation(sourceBytes, ref idx, AppState.Location.RefLatLon, AppState.Location.MultLatLon);
            }

            // The six statistics bytes are always present and sit between the destination location
            // and the trailing text fields.
            for (int i = 0; i < GPS_COV_RING_STATS_UPDATE_LENGTH; i++)
            {
                _shortStatisticsUpdate[i] = Convert.ToInt32(sourceBytes[idx++]);
            }

            if ((_fieldFlags & CoverResponseFlags.PickupPlaceNamePresent) != 0)
            {
                _pickupPlaceName = DecompressText(_cityID, sourceBytes, ref idx);
            }

            // Product Code.
            if ((_fieldFlags & CoverResponseFlags.ProductCodePresent) != 0)
            {
                // The product, service and payment codes are read in this fixed order, and each
                // read moves idx for the next.
                _productCode = DecompressText(_cityID, sourceBytes, ref idx);
            }

            if ((_fieldFlags & CoverResponseFlags.ServiceCodePresent) != 0)
            {
                _serviceCode = DecompressText(_cityID, sourceBytes, ref idx);
            }

            // Payment Code.
            if ((_fieldFlags & CoverResponseFlags.PaymentMethodCodePresent) != 0)
            {
                _paymentCode = DecompressText(_cityID, sourceBytes, ref idx);
            }

            if ((_fieldFlags & CoverResponseFlags.AdvancedRosterInfoPresent) != 0)
            {
                // A single byte wrapped in MoreFlags. Its value replaces the vehicle type taken
                // from the roster byte earlier.
                MoreFlags arFlags = new MoreFlags((uint) sourceBytes[idx++]);

                _rosterVehicleType = (RosterFlagsEnum)(int)arFlags.ToUInt32();
            }

        }

        #endregion

        #region Public functions

        /// <summary>
        /// Adds a NextAciton to the list
        /// </summary>
        public void AddNextActions(int nextActionSeconds, int dispatchNumber, int NextActionData)
        {
            // Values are stored as given; Parse passes seconds already multiplied by 15 and data
            // already scaled where needed.
            NextAction newActions = new NextAction(nextActionSeconds, dispatchNumber, NextActionData);

            _nextActions.Add(newActions);
        }

        #endregion


        #region Public Enums

        /// <summary>
        /// Flags used to indicate that fields are present.
        /// </summary>
        [Flags]
        public enum FieldsPresent : uint
        {
            /// <summary>
            /// Bit values come straight from the MoreFlags block in Parse. The "Present" bits gate
            /// optional reads, while the rest carry display booleans or priority bits.
            /// </summary>
            PickupTimePresent = 0x00000001,         // Pickup time is not the same as the job start time.
            DestinationAddressPresent = 0x00000002, // Destination address details.
            AuctionPricePresent = 0x00000004,       // Auction price.
            RosterBytePresent = 0x00000008,         // Roster district and vehicle type byte.
            ProductTypePresent = 0x00000010,        // Product type.
            ServiceTypePresent = 0x00000020,        // Service type.
            JobIsPrebooking = 0x00000040,
            ShowRingBack = 0x00000080,              // Show ring back in the covering dialog.
            ShowPayBack = 0x00000100,
            ShowDestination = 0x00000200,
            ShowAuctionValue = 0x00000400,
            NumberOfPassengerPresent = 0x000000800,
            PaymentTypePresent = 0x000001000,
            TimerOffsetPresent = 0x000002000,
            FleetSequenceNumberPresent = 0x000008000,
            DriverPointsRequiredPresent = 0x000010000,
            /// <summary>
            /// The extra leading zeros in these literals do not change their values; each member is
            /// still a single distinct bit.
            /// </summary>
            DestinationMIFPresent = 0x00000020000,
            CustomerContactable = 0x000040000,
            /// <summary>
            /// Bits 0x00080000 and 0x00100000 together hold the two-bit DisplayPriority value.
            /// </summary>
            DisplayPriorityBit0 = 0x00080000,
            DisplayPriorityBit1 = 0x00100000,
            PickupPlaceNamePresent = 0x00200000,
            ProductCodePresent = 0x00400000,
            ServiceCodePresent = 0x00800000,
            PaymentMethodCodePresent = 0x01000000,
            AdvancedRosterInfoPresent = 0x02000000
        }

        #endregion

        /// <summary>
        /// Holds actions to perform
        /// </summary>
        public class NextAction
        {
            /// <summary>
            /// Contains stating what to do with the job if no selection is made
            /// </summary>
            public int _actionSeconds;
            /// <summary>
            /// Dispatch number to perform discretionary action
            /// </summary>
            public int _actionNumber;
            /// <summary>
            /// 2nd byte of next action.  If 2nd byte is >= 128, then we have
            /// a 2nd byte meaning.
            /// </summary>
            public int _actionByte;

            public int ActionSeconds
            {
                get { return _actionSeconds; }
            }

            /// <summary>
            /// Casts the raw dispatch number with no range check, so a value the enum does not
            /// define passes through unchanged.
            /// </summary>
            public GPSCoverActionNumber ActionNumber
            {
                get { return (GPSCoverActionNumber)_actionNumber; }
            }

            public int ActionByte
            {
                get { return _actionByte; }
            }

            /// <summary>
            /// Arguments are stored as passed, with no scaling here.
            /// </summary>
            public NextAction(int naSeconds, int naNumber, int naByte)
            {
                _actionSeconds = naSeconds;
                _actionNumber = naNumber;
                _actionByte = naByte;
            }
        }
    }
}
