/*
 * Encodes and decodes an update to a job's details. The payload holds a 16-bit job index and a
 * variable-length flags field. After these come only the optional fields whose flags are set:
 * tariff, customer rating, booking ID, the order number as compressed text, distance compensation
 * and ETA. The public setters derive each presence flag from the value, so a zero, empty or
 * minimum value is treated as absent and is not sent. Parse and ToStream walk the fields in the
 * same fixed order, and order-number compression uses CityID, which must be set before either is
 * called.
 */
using System;
using System.IO;
using TaxiTabletUniversal.Core.ClientProtocol.Compression;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class JobInfoUpdate : BaseCompressionPacket
    {
        [Flags]
        private enum Flags
        {
            MeterTariffPresent = 1,
            CustomerRatingPresent = 1 << 1,
            BookingIDPresent = 1 << 2,
            OrderNumberPresent = 1 << 3,
            DistanceCompensationPresent = 1 << 4,
            ETAPresent = 1 << 5
        }


        #region Fields
        private ushort _jobIndex;
        private string _orderNumber = string.Empty;
        /// <summary>
        /// Set directly by Parse from the wire, or bit by bit through the private Has setters when
        /// values are assigned.
        /// </summary>
        private Flags _flags;
        private byte _tariffNumber;
        private byte _customerRating;
        private ulong _bookingID;
        private ushort _distanceCompensation;
        private DateTime _eta;
        #endregion

        public bool HasMeterTariff
        {
            get { return (_flags & Flags.MeterTariffPresent) != 0; }
            private set
            {
                if (value)
                {
                    _flags |= Flags.MeterTariffPresent;
                }
                else
                {
                    _flags &= ~Flags.MeterTariffPresent;
                }
            }
        }

        public bool HasCustomerRating
        {
            get { return (_flags & Flags.CustomerRatingPresent) != 0; }
            private set
            {
                if (value)
                {
                    _flags |= Flags.CustomerRatingPresent;
                }
                else
                {
                    _flags &= ~Flags.CustomerRatingPresent;
                }
            }
        }

        public bool HasBookingID
        {
            get { return (_flags & Flags.BookingIDPresent) != 0; }
            private set
            {
                if (value)
                {
                    _flags |= Flags.BookingIDPresent;
                }
                else
                {
                    _flags &= ~Flags.BookingIDPresent;
                }
            }
        }
        public bool HasOrderNumber
        {
            get { return (_flags & Flags.OrderNumberPresent) != 0; }
            private set
            {
                if (value)
                {
                    _flags |= Flags.OrderNumberPresent;
                }
                else
                {
                    _flags &= ~Flags.OrderNumberPresent;
                }
            }
        }
        public bool HasDistanceCompensation
        {
            get { return (_flags & Flags.DistanceCompensationPresent) != 0; }
            private set
            {
                if (value)
                {
                    _flags |= Flags.DistanceCompensationPresent;
                }
                else
                {
                    _flags &= ~Flags.DistanceCompensationPresent;
                }
            }
        }

        public bool HasETA
        {
            get { return (_flags & Flags.ETAPresent) != 0; }
            private set
            {
                if (value)
                {
                    _flags |= Flags.ETAPresent;
                }
                else
                {
                    _flags &= ~Flags.ETAPresent;
                }
            }
        }

        /// <summary>
        /// Passed to text compression for the order number; it is not itself written to the
        /// payload.
        /// </summary>
        public int CityID { get; set; }

        public ushort JobIndex
        {
            get { return _jobIndex; }
            set { _jobIndex = value; }
        }

        public byte TariffNumber
        {
            get { return _tariffNumber; }
            set
            {
                _tariffNumber = value;
                // A tariff of 0 clears the flag, so a zero tariff cannot be sent.
                HasMeterTariff = _tariffNumber > 0;
            }
        }

        public byte CustomerRating
        {
            get { return _customerRating; }
            set
            {
                _customerRating = value;
                HasCustomerRating = _customerRating > 0;
            }
        }

        public ulong BookingID
        {
            get { return _bookingID; }
            set
            {
                _bookingID = value;
                HasBookingID = _bookingID != 0;
            }
        }

        public string OrderNumber
        {
            get { return _orderNumber; }
            set
            {
                _orderNumber = value;
                // An order number that is null or empty clears the flag.
                HasOrderNumber = !string.IsNullOrEmpty(_orderNumber);
            }
        }

        public ushort DistanceCompensation
        {
            get { return _distanceCompensation; }
            set
            {
                _distanceCompensation = value;
                HasDistanceCompensation = _distanceCompensation > 0;
            }
        }

        public DateTime ETA
        {
            get { return _eta; }
            set
            {
                _eta = value;
                // Only times after DateTime.MinValue set the flag.
                HasETA = _eta > DateTime.MinValue;
            }
        }

        public JobInfoUpdate()
        {}

        public JobInfoUpdate(CompressedTextRepository compressedTextRepository) : base(compressedTextRepository)
        {
        }

        /// <summary>
        /// The job number is truncated to 16 bits, so 70000 becomes 4464.
        /// </summary>
        public JobInfoUpdate(int jobNumber)
        {
            _jobIndex = (ushort)jobNumber;
        }

        public void Parse(byte[] sourceBytes)
        {
            int byteIndex = 0;
            Parse(sourceBytes, ref byteIndex);
        }

        /// <summary>
        /// Reads from byteIndex and leaves it just past the last field read, so the update can sit
        /// inside a larger buffer. Fields go straight into the backing fields, so the flags come
        /// only from the wire. The exception is ETA, which goes through its setter and so
        /// re-derives its flag from the decoded time.
        /// </summary>
        public void Parse(byte[] data, ref int byteIndex)
        {
            ReadBigEndian(data, ref byteIndex, out _jobIndex);

            int flags;
            ReadBigEndianMoreFlag(data, ref byteIndex, out flags);
            // The flags are read before any optional field because each check below depends on
            // them.
            _flags = (Flags)flags;

            if (HasMeterTariff)
            {
                ReadBigEndian(data, ref byteIndex, out _tariffNumber);
            }
            if (HasCustomerRating)
            {
                ReadBigEndian(data, ref byteIndex, out _customerRating);
            }
            if (HasBookingID)
            {
                ReadBigEndian(data, ref byteIndex, out _bookingID);
            }
            if (HasOrderNumber)
            {
                // CityID must be set beforehand because it is passed to the decompression.
                _orderNumber = DecompressText(CityID, data, ref byteIndex);
            }
            if (HasDistanceCompensation)
            {
                ReadBigEndian(data, ref byteIndex, out _distanceCompensation);
            }
            if (HasETA)
            {
                ETA = DateTimeEncoder.Decompress(data, ref byteIndex);
            }
        }

        public byte[] ToByte()
        {
            using(MemoryStream stream = new MemoryStream())
            {
                ToStream(stream);
                return stream.ToArray();
            }
        }

        public void ToStream(Stream stream)
        {
            WriteBigEndian(stream, _jobIndex);
            // The flags are written as currently held, so they must match the fields written below
            // for Parse to stay aligned.
            WriteBigEndianMoreFlag(stream, (int)_flags);
            if (HasMeterTariff)
            {
                WriteBigEndian(stream, _tariffNumber);
            }
            if (HasCustomerRating)
            {
                WriteBigEndian(stream, _customerRating);
            }
            if (HasBookingID)
            {
                WriteBigEndian(stream, _bookingID);
            }
            if (HasOrderNumber)
            {
                CompressText(CityID, _orderNumber, stream);
            }
            if (HasDistanceCompensation)
            {
                WriteBigEndian(stream, _distanceCompensation);
            }
            if (HasETA)
            {
                DateTimeEncoder.Compress(ETA, stream);
            }
        }
    }
}
