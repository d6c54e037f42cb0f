/*
 * Decodes a meter's extended trip record into read-only properties, from either an ASCII-encoded
 * or a little-endian binary payload. Both parsers move one read cursor through the payload in the
 * same field order. They skip reserved gaps by fixed byte counts and a length-prefixed block, then
 * read tax fields only when MessageVersion is at least 2 and fare-breakdown fields only when it is
 * at least 3. The two parse methods therefore have to change together whenever the layout does.
 * Failures are logged and reported as false instead of thrown, and ToString prints the same
 * version-gated sections the parsers fill.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace TaxiTabletUniversal.Core.Devices.Digitax
{
    /// <summary>
    /// Properties have private setters, so they change only through the parse methods; a parse
    /// assigns in place, so an instance reused after a failed parse holds a mix of new and old
    /// values.
    /// </summary>
    public class ExtendedTripDetailsMessagePayload : BasicMessagePayload
    {
        /// <summary>
        /// Read first because every later version check depends on it; it also decides which
        /// optional sections ToString prints.
        /// </summary>
        public byte MessageVersion { get; private set; }

        /// <summary>
        /// Starts as an empty string so it holds a value even before any parse runs.
        /// </summary>
        public string CarNumber { get; private set; } = "";

        public uint DriverNumber { get; private set; }

        public ushort TripNumber { get; private set; }

        public ushort ShiftNumber { get; private set; }

        public ushort ReceiptNumber { get; private set; }

        /// <summary>
        /// Monetary fields hold the received integer unchanged; no scaling or rounding is applied
        /// when parsing or printing.
        /// </summary>
        public uint TotalFareCents { get; private set; }

        public uint ExtrasCents { get; private set; }

        public uint TipsCents { get; private set; }

        public uint CreditCardFeeCents { get; private set; }

        public uint DiscountCents { get; private set; }

        /// <summary>
        /// Built by adding the received seconds count to a fixed epoch; the result has
        /// DateTimeKind.Unspecified and no time-zone conversion is made.
        /// </summary>
        public DateTime TripStartTime { get; private set; }

        public DateTime TripEndTime { get; private set; }

        public uint WaitingTimeSecs { get; private set; }

        public uint TotalDistanceMeters { get; private set; }

        public uint HiredDistanceMeters { get; private set; }

        public uint OnCallDistanceMeters { get; private set; }

        /// <summary>
        /// Cast straight from a byte without a range check, so a value outside the defined members
        /// is stored as that number and ToString prints the number.
        /// </summary>
        public TypeOfTrip TripType { get; private set; }

        public TypeOfPayment PaymentType { get; private set; }

        public byte MaxSpeed { get; private set; }

        public uint TaxCents { get; private set; }

        public ushort TaxRate { get; private set; }

        public uint InitialAmountCents { get; private set; }

        public uint RealFareCents { get; private set; }

        public uint MinimumFareCents { get; private set; }

        public uint FixedFareCents { get; private set; }

        public uint TimeChargeCents { get; private set; }

        public uint DistanceChargeCents { get; private set; }

        /// <summary>
        /// Holds the received value divided by ten with integer truncation, not the raw field.
        /// </summary>
        public uint TimePaidSecs { get; private set; }

        public uint DistancePaidMeters { get; private set; }

        public uint TimeMovingOverCrossSpeedSecs { get; private set; }

        public uint DistanceMovingOverCrossSpeedMeters { get; private set; }

        /// <summary>
        /// Members take their default numbering, Cash 0 through CorporateCard 3, which is how the
        /// received byte maps to them; reordering or inserting members changes the decoding.
        /// </summary>
        public enum TypeOfPayment
        {
            Cash,
            CreditCard,
            PrepaidBadge,
            CorporateCard
        }

        /// <summary>
        /// Default numbering applies here too, NormalWithSeatSensor 0, BlackTrip 1,
        /// NormalWithoutSeatSensor 2, so the member order must match the received byte values.
        /// </summary>
        public enum TypeOfTrip
        {
            NormalWithSeatSensor,
            BlackTrip,
            NormalWithoutSeatSensor
        }

        /// <summary>
        /// Reads each field with DigitaxASCIIByteConverter helpers, which advance the shared cursor
        /// past the value they read; the width used for each field must match the wire layout or
        /// every later field shifts.
        /// </summary>
        public override bool ParseASCII(byte[] payload)
        {
            int readByteIndex = 0;

            try
            {
                // Must be read before anything else, since the version checks further down decide
                // how far the payload is consumed.
                MessageVersion = DigitaxASCIIByteConverter.Read1ByteValue(payload, ref readByteIndex);
                // The car number is read with a fixed width of 10.
                CarNumber = DigitaxASCIIByteConverter.ReadString(payload, ref readByteIndex, 10);
                DriverNumber = DigitaxASCIIByteConverter.Read4ByteValue(payload, ref readByteIndex);
                TripNumber = DigitaxASCIIByteConverter.Read2ByteValue(payload, ref readByteIndex);
                ShiftNumber = DigitaxASCIIByteConverter.Read2ByteValue(payload, ref readByteIndex);
                ReceiptNumber = DigitaxASCIIByteConverter.Read2ByteValue(payload, ref readByteIndex);
                // The seconds value is added to a fixed epoch; for example a raw value of 86400
                // yields a time exactly one day after it.
                TripStartTime = new DateTime(2008, 1, 1).AddSeconds(DigitaxASCIIByteConverter.Read4ByteValue(payload, ref readByteIndex));
                TripEndTime = new DateTime(2008, 1, 1).AddSeconds(DigitaxASCIIByteConverter.Read4ByteValue(payload, ref readByteIndex));
                // Sixteen bytes are skipped without being interpreted; ParseBinary skips the same
                // count at the same point, and changing either count alone misaligns all following
                // fields.
                readByteIndex += 16;
                TotalFareCents = DigitaxASCIIByteConverter.Read4ByteValue(payload, ref readByteIndex);
                ExtrasCents = DigitaxASCIIByteConverter.Read4ByteValue(payload, ref readByteIndex);
                TipsCents = DigitaxASCIIByteConverter.Read4ByteValue(payload, ref readByteIndex);
                CreditCardFeeCents = DigitaxASCIIByteConverter.Read4ByteValue(payload, ref readByteIndex);
                DiscountCents = DigitaxASCIIByteConverter.Read4ByteValue(payload, ref readByteIndex);
                WaitingTimeSecs = DigitaxASCIIByteConverter.Read4ByteValue(payload, ref readByteIndex);
                TotalDistanceMeters = DigitaxASCIIByteConverter.Read4ByteValue(payload, ref readByteIndex);
                HiredDistanceMeters = DigitaxASCIIByteConverter.Read4ByteValue(payload, ref readByteIndex);
                OnCallDistanceMeters = DigitaxASCIIByteConverter.Read4ByteValue(payload, ref readByteIndex);
                // Trip type and payment type are single values read back to back, trip type first.
                TripType = (TypeOfTrip)DigitaxASCIIByteConverter.Read1ByteValue(payload, ref readByteIndex);
                PaymentType = (TypeOfPayment)DigitaxASCIIByteConverter.Read1ByteValue(payload, ref readByteIndex);
                // A further 28 bytes are passed over unread, mirrored in ParseBinary.
                readByteIndex += 28;
                MaxSpeed = DigitaxASCIIByteConverter.Read1ByteValue(payload, ref readByteIndex);
                // The 2-byte value gives the size of a block to step over, so the versioned fields
                // below start right after it; with a length of 0 the tax fields follow
                // immediately, with a length of 5 five bytes are skipped first.
                int futureBlockLength = DigitaxASCIIByteConverter.Read2ByteValue(payload, ref readByteIndex);
                readByteIndex += futureBlockLength; // Used to protect future versions
                // A version 1 payload stops here, leaving TaxCents, TaxRate and all version 3
                // fields at whatever values they already had, zero on a fresh instance.
                if (MessageVersion >= 2)
                {
                    TaxCents = DigitaxASCIIByteConverter.Read4ByteValue(payload, ref readByteIndex);
                    TaxRate = DigitaxASCIIByteConverter.Read2ByteValue(payload, ref readByteIndex);
                }
                // Version 3 data sits after the version 2 tax fields, so a version 3 payload is
                // read through both blocks in order.
                if (MessageVersion >= 3)
                {
                    readByteIndex += 1; // Skipping initial amount type (uint8)
                    readByteIndex += 2; // Skipping initial amount own/agree (2 bools)
                    InitialAmountCents = DigitaxASCIIByteConverter.Read4ByteValue(payload, ref readByteIndex);
                    RealFareCents = DigitaxASCIIByteConverter.Read4ByteValue(payload, ref readByteIndex);
                    MinimumFareCents = DigitaxASCIIByteConverter.Read4ByteValue(payload, ref readByteIndex);
                    FixedFareCents = DigitaxASCIIByteConverter.Read4ByteValue(payload, ref readByteIndex);
                    TimeChargeCents = DigitaxASCIIByteConverter.Read4ByteValue(payload, ref readByteIndex);
                    DistanceChargeCents = DigitaxASCIIByteConverter.Read4ByteValue(payload, ref readByteIndex);
                    // Integer division truncates, so a raw value of 1234 is stored as 123 and 9
                    // becomes 0; DistancePaidMeters below is derived the same way.
                    TimePaidSecs = DigitaxASCIIByteConverter.Read4ByteValue(payload, ref readByteIndex) / 10;
                    DistancePaidMeters = DigitaxASCIIByteConverter.Read4ByteValue(payload, ref readByteIndex) / 10;
                    TimeMovingOverCrossSpeedSecs = DigitaxASCIIByteConverter.Read4ByteValue(payload, ref readByteIndex);
                    DistanceMovingOverCrossSpeedMeters = DigitaxASCIIByteConverter.Read4ByteValue(payload, ref readByteIndex);
                }
                // Logs the full ToString dump after a complete parse; because it runs inside the
                // try block, an exception raised while logging also makes the method return false.
                Logger.LogInformation("Derp", "ExtendedTripDetailsMessagePayload", Shared.LogPriority.HIGH, new Dictionary<string, object>() { { "Data", ToString() } });
            }
            catch (Exception ex)
            {
                // Fields assigned before the failing read keep their new values; only the return
                // value tells the caller the record is incomplete.
                Logger.LogException(EventName, "Failed ASCII parsing of ExtendedTripDetailsMessagePayload", ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Follows the same field order and skip counts as ParseASCII, but numeric fields are read
        /// as little-endian binary through the base-class ReadLittleEndian, while the car number
        /// and the two enum fields are read as short strings.
        /// </summary>
        public override bool ParseBinary(byte[] payload)
        {
            int readByteIndex = 0;

            try
            {
                // The out temporaries are reused for every field of the same type, so each must be
                // copied to its property before the next read overwrites it.
                ReadLittleEndian(payload, ref readByteIndex, out byte tmpByte);
                MessageVersion = tmpByte;
                CarNumber = DigitaxASCIIByteConverter.ReadShortString(payload, ref readByteIndex, 10);
                ReadLittleEndian(payload, ref readByteIndex, out uint tmpUint);
                DriverNumber = tmpUint;
                ReadLittleEndian(payload, ref readByteIndex, out ushort tmpUshort);
                TripNumber = tmpUshort;
                ReadLittleEndian(payload, ref readByteIndex, out tmpUshort);
                ShiftNumber = tmpUshort;
                ReadLittleEndian(payload, ref readByteIndex, out tmpUshort);
                ReceiptNumber = tmpUshort;
                ReadLittleEndian(payload, ref readByteIndex, out tmpUint);
                TripStartTime = new DateTime(2008, 1, 1).AddSeconds(tmpUint);
                ReadLittleEndian(payload, ref readByteIndex, out tmpUint);
                TripEndTime = new DateTime(2008, 1, 1).AddSeconds(tmpUint);
                readByteIndex += 16;
                ReadLittleEndian(payload, ref readByteIndex, out tmpUint);
                TotalFareCents = tmpUint;
                ReadLittleEndian(payload, ref readByteIndex, out tmpUint);
                ExtrasCents = tmpUint;
                ReadLittleEndian(payload, ref readByteIndex, out tmpUint);
                TipsCents = tmpUint;
                ReadLittleEndian(payload, ref readByteIndex, out tmpUint);
                CreditCardFeeCents = tmpUint;
                ReadLittleEndian(payload, ref readByteIndex, out tmpUint);
                DiscountCents = tmpUint;
                ReadLittleEndian(payload, ref readByteIndex, out tmpUint);
                WaitingTimeSecs = tmpUint;
                ReadLittleEndian(payload, ref readByteIndex, out tmpUint);
                TotalDistanceMeters = tmpUint;
                ReadLittleEndian(payload, ref readByteIndex, out tmpUint);
                HiredDistanceMeters = tmpUint;
                ReadLittleEndian(payload, ref readByteIndex, out tmpUint);
                OnCallDistanceMeters = tmpUint;
                // The trip type arrives as one character of text that Convert.ToByte parses as a
                // number, so "2" becomes 2 and maps to NormalWithoutSeatSensor; non-numeric text
                // throws and is caught below.
                TripType = (TypeOfTrip)Convert.ToByte(DigitaxASCIIByteConverter.ReadShortString(payload, ref readByteIndex, 1));
                PaymentType = (TypeOfPayment)Convert.ToByte(DigitaxASCIIByteConverter.ReadShortString(payload, ref readByteIndex, 1));
                readByteIndex += 28;
                ReadLittleEndian(payload, ref readByteIndex, out tmpByte);
                MaxSpeed = tmpByte;
                ReadLittleEndian(payload, ref readByteIndex, out tmpUshort);
                // Same length-prefixed skip as in ParseASCII, here using the 2-byte little-endian
                // value.
                readByteIndex += tmpUshort; // Used to protect future versions
                if (MessageVersion >= 2)
                {
                    ReadLittleEndian(payload, ref readByteIndex, out tmpUint);
                    TaxCents = tmpUint;
                    ReadLittleEndian(payload, ref readByteIndex, out tmpUshort);
                    TaxRate = tmpUshort;
                }
                if (MessageVersion >= 3)
                {
                    readByteIndex += 1; // Skipping initial amount type (uint8)
                    readByteIndex += 2; // Skipping initial amount own/agree (2 bools)
                    ReadLittleEndian(payload, ref readByteIndex, out tmpUint);
                    InitialAmountCents = tmpUint;
                    ReadLittleEndian(payload, ref readByteIndex, out tmpUint);
                    RealFareCents = tmpUint;
                    ReadLittleEndian(payload, ref readByteIndex, out tmpUint);
                    MinimumFareCents = tmpUint;
                    ReadLittleEndian(payload, ref readByteIndex, out tmpUint);
                    FixedFareCents = tmpUint;
                    ReadLittleEndian(payload, ref readByteIndex, out tmpUint);
                    TimeChargeCents = tmpUint;
                    ReadLittleEndian(payload, ref readByteIndex, out tmpUint);
                    DistanceChargeCents = tmpUint;
                    ReadLittleEndian(payload, ref readByteIndex, out tmpUint);
                    // Same truncating division by ten as ParseASCII, so raw 1234 is stored as 123.
                    TimePaidSecs = tmpUint / 10;
                    ReadLittleEndian(payload, ref readByteIndex, out tmpUint);
                    DistancePaidMeters = tmpUint / 10;
                    ReadLittleEndian(payload, ref readByteIndex, out tmpUint);
                    TimeMovingOverCrossSpeedSecs = tmpUint;
                    ReadLittleEndian(payload, ref readByteIndex, out tmpUint);
                    DistanceMovingOverCrossSpeedMeters = tmpUint;
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, "Failed binary parsing of ExtendedTripDetailsMessagePayload", ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a multi-line dump with CRLF line ends and a three-space indent, printing amounts
        /// as raw integers and the optional sections only for the versions that carry them,
        /// matching the parser gates.
        /// </summary>
        public override string ToString()
        {
            StringBuilder result = new StringBuilder("ExtendedTripDetailsMessagePayload:\r\n");
            result.Append("   Message Version: ").Append(MessageVersion.ToString()).Append("\r\n");
            result.Append("   Car #: ").Append(CarNumber).Append("\r\n");
            result.Append("   Driver #: ").Append(DriverNumber.ToString()).Append("\r\n");
            result.Append("   Trip #: ").Append(TripNumber.ToString()).Append("\r\n");
            result.Append("   Shift #: ").Append(ShiftNumber.ToString()).Append("\r\n");
            result.Append("   Receipt #: ").Append(ReceiptNumber.ToString()).Append("\r\n");
            // DateTime.ToString uses the current culture, so the text of these lines differs
            // between locales.
            result.Append("   Start Time: ").Append(TripStartTime.ToString()).Append("\r\n");
            result.Append("   End Time: ").Append(TripEndTime.ToString()).Append("\r\n");
            result.Append("   Total Fare: ").Append(TotalFareCents.ToString()).Append("\r\n");
            result.Append("   Extras: ").Append(ExtrasCents.ToString()).Append("\r\n");
            result.Append("   Tips: ").Append(TipsCents.ToString()).Append("\r\n");
            result.Append("   Discount: ").Append(DiscountCents.ToString()).Append("\r\n");
            result.Append("   Total Distance: ").Append(TotalDistanceMeters.ToString()).Append("\r\n");
            result.Append("   Hired Distance: ").Append(HiredDistanceMeters.ToString()).Append("\r\n");
            result.Append("   On Call Distance: ").Append(OnCallDistanceMeters.ToString()).Append("\r\n");
            result.Append("   Trip Type: ").Append(TripType.ToString()).Append("\r\n");
            result.Append("   Payment Type: ").Append(PaymentType.ToString()).Append("\r\n");
            result.Append("   Max Speed: ").Append(MaxSpeed.ToString()).Append("\r\n");
            if (MessageVersion >= 2)
            {
                result.Append("   Tax: ").Append(TaxCents.ToString()).Append("\r\n");
                result.Append("   Tax Rate: ").Append(TaxRate.ToString()).Append("\r\n");
            }
            if (MessageVersion >= 3)
            {
                result.Append("   Initial Amount: ").Append(InitialAmountCents.ToString()).Append("\r\n");
                result.Append("   Real Fare: ").Append(RealFareCents.ToString()).Append("\r\n");
                result.Append("   Minimum Fare: ").Append(MinimumFareCents.ToString()).Append("\r\n");
                result.Append("   FixedFare: ").Append(FixedFareCents.ToString()).Append("\r\n");
                result.Append("   Time Charge: ").Append(TimeChargeCents.ToString()).Append("\r\n");
                result.Append("   Distance Charge: ").Append(DistanceChargeCents.ToString()).Append("\r\n");
                result.Append("   Time paid: ").Append(TimePaidSecs.ToString()).Append("\r\n");
                result.Append("   Distance paid: ").Append(DistancePaidMeters.ToString()).Append("\r\n");
                result.Append("   Time over speed: ").Append(TimeMovingOverCrossSpeedSecs.ToString()).Append("\r\n");
                result.Append("   Distance over speed: ").Append(DistanceMovingOverCrossSpeedMeters.ToString()).Append("\r\n");
            }
            return result.ToString();
        }
    }
}
