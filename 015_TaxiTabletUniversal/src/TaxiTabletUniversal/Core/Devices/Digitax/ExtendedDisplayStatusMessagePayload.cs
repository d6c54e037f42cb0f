/*
 * Decodes the meter's extended display status into read-only properties, from either a text-digit
 * ASCII encoding or a binary encoding that the base has already unescaped. Both parsers walk the
 * same field order with one offset advanced by each read, and they skip the same undecoded fields
 * by fixed counts. Only message versions 2 and 3 fill the fields. Any other version still returns
 * true with just MessageVersion set. An exception is logged and yields false, and fields read
 * before the failure keep their new values.
 */
using System;
using System.Globalization;
using System.Text;

namespace TaxiTabletUniversal.Core.Devices.Digitax;

public class ExtendedDisplayStatusMessagePayload : BasicMessagePayload
{
    public byte MessageVersion { get; private set; }
    public string MainDisplay { get; private set; } = String.Empty;
    public string SecondaryDisplay { get; private set; } = String.Empty;
    public ExtendedDisplayStatus Status { get; private set; }
    public CountingModeType CountingMode { get; private set; }
    public bool PassengerDetected { get; private set; }
    public byte TariffNumber { get; private set; }
    public uint FareCents { get; private set; }
    public uint ExtrasCents { get; private set; }
    public uint TipsCents { get; private set; }
    public uint TaxCents { get; private set; }
    /// <summary>
    /// Built from an integer byte and a decimal byte, so the integer part can be at most 255.
    /// </summary>
    public decimal TripDistance { get; private set; }
    public uint TripDurationSecs { get; private set; }



    public override bool ParseASCII(byte[] payload)
    {
        // Cursor shared by every read; each converter call advances it past the field it consumed.
        var offset = 0;
        try
        {
            MessageVersion = DigitaxASCIIByteConverter.Read1ByteValue(payload, ref offset);
            if ((MessageVersion == 2) || (MessageVersion == 3))
            {
                MainDisplay = DigitaxASCIIByteConverter.ReadString(payload, ref offset, 8);
                SecondaryDisplay = DigitaxASCIIByteConverter.ReadString(payload, ref offset, 8);
                // Skips 9 bytes that are not decoded. Every later field's position depends on this
                // count and on the single-field skips below.
                offset += 9;
                Status = (ExtendedDisplayStatus)DigitaxASCIIByteConverter.Read1ByteValue(payload, ref offset);
                TariffNumber = DigitaxASCIIByteConverter.Read1ByteValue(payload, ref offset);
                offset++; //declaration type
                offset++; //punched magnetic card?
                offset++; //zone number
                offset += 2; //journey number
                offset += 4; //shift number
                FareCents = DigitaxASCIIByteConverter.Read4ByteValue(payload, ref offset);
                ExtrasCents = DigitaxASCIIByteConverter.Read4ByteValue(payload, ref offset);
                var tripDistanceIntegerPart = DigitaxASCIIByteConverter.Read1ByteValue(payload, ref offset);
                var tripDistanceDecimalPart = DigitaxASCIIByteConverter.Read1ByteValue(payload, ref offset);
                // Distance is built as text, so integer 3 with decimal part 5 gives 3.5, and
                // decimal part 50 gives 3.50. Convert.ToDecimal uses the invariant culture, so the
                // dot is always the decimal separator.
                string distanceAsString = $"{tripDistanceIntegerPart}.{tripDistanceDecimalPart}";
                TripDistance = Convert.ToDecimal(distanceAsString, CultureInfo.InvariantCulture);
                // Any nonzero value counts as a passenger being detected.
                PassengerDetected = Convert.ToBoolean(DigitaxASCIIByteConverter.Read1ByteValue(payload, ref offset));
                // The raw value is cast without checks, so a code outside the enum is kept as a
                // bare number.
                CountingMode = (CountingModeType)DigitaxASCIIByteConverter.Read1ByteValue(payload, ref offset);
                // On the wire, duration comes before tax and tips, unlike the property order, and
                // the reads must follow the wire.
                TripDurationSecs = DigitaxASCIIByteConverter.Read4ByteValue(payload, ref offset);
                TaxCents = DigitaxASCIIByteConverter.Read4ByteValue(payload, ref offset);
                TipsCents = DigitaxASCIIByteConverter.Read4ByteValue(payload, ref offset);
            }
        }
        catch (Exception e)
        {
            Logger.LogException(EventName, "Failed ASCII parsing of ExtendedDisplayStatusMessagePayload", e);
            return false;
        }

        return true;
    }

    public override bool ParseBinary(byte[] payload)
    {
        var offset = 0;
        try
        {
            // The type of each out variable picks the ReadLittleEndian overload, and so how the
            // field is read.
            ReadLittleEndian(payload, ref offset, out byte messageVersion);
            MessageVersion = messageVersion;

            if ((MessageVersion == 2) || (MessageVersion == 3))
            {
                // Display text here goes through ReadShortString instead of ReadString, still 8
                // positions per display.
                MainDisplay = DigitaxASCIIByteConverter.ReadShortString(payload, ref offset, 8);
                SecondaryDisplay = DigitaxASCIIByteConverter.ReadShortString(payload, ref offset, 8);
                // Same 9-byte skip as the ASCII path; both layouts must change together.
                offset += 9;
                ReadLittleEndian(payload, ref offset, out byte status);
                Status = (ExtendedDisplayStatus)status;
                ReadLittleEndian(payload, ref offset, out byte tariffNumber);
                TariffNumber = tariffNumber;
                offset++; //declaration type
                offset++; //punched magnetic card?
                offset++; //zone number
                offset += 2; //journey number
                offset += 4; //shift number
                ReadLittleEndian(payload, ref offset, out uint fareCents);
                FareCents = fareCents;
                ReadLittleEndian(payload, ref offset, out uint extraCents);
                ExtrasCents = extraCents;
                ReadLittleEndian(payload, ref offset, out byte tripDistanceIntegerPart);
                ReadLittleEndian(payload, ref offset, out byte tripDistanceDecimalPart);
                string distanceAsString = $"{tripDistanceIntegerPart}.{tripDistanceDecimalPart}";
                // Built the same way as the ASCII distance, parsed with the invariant
                // culture.
                TripDistance = Convert.ToDecimal(distanceAsString, CultureInfo.InvariantCulture);
                ReadLittleEndian(payload, ref offset, out byte passengerDetected);
                // Nonzero means true, as in the ASCII path.
                PassengerDetected = Convert.ToBoolean(passengerDetected);
                ReadLittleEndian(payload, ref offset, out byte countingMode);
                CountingMode = (CountingModeType)countingMode;
                ReadLittleEndian(payload, ref offset, out uint tripDuration);
                TripDurationSecs = tripDuration;
                ReadLittleEndian(payload, ref offset, out uint taxCents);
                TaxCents = taxCents;
                ReadLittleEndian(payload, ref offset, out uint tipsCents);
                TipsCents = tipsCents;
            }
        }
        catch (Exception e)
        {
            Logger.LogException(EventName, "Failed binary parsing of ExtendedDisplayStatusMessagePayload", e);
            return false;
        }

        return true;
    }


    /// <summary>
    /// Tariff, money, distance and duration are printed only while the status is Hired. Other
    /// statuses show just the header fields.
    /// </summary>
    public override string ToString()
    {
        var desc = new StringBuilder("ExtendedDisplayStatusMessagePayload:\r\n");
        desc.Append("   MessageVersion: ").Append(MessageVersion.ToString()).Append("\r\n");
        desc.Append("   MainDisplay: ").Append(MainDisplay).Append("\r\n");
        desc.Append("   SecondaryDisplay: ").Append(SecondaryDisplay).Append("\r\n");
        desc.Append("   Status: ").Append(Status.ToString()).Append("\r\n");
        if (Status == ExtendedDisplayStatus.Hired)
        {
            desc.Append("   Tariff: ").Append(TariffNumber.ToString()).Append("\r\n");
            desc.Append("   Fare: ").Append(FareCents.ToString()).Append("\r\n");
            desc.Append("   Extras: ").Append(ExtrasCents.ToString()).Append("\r\n");
            desc.Append("   Tax: ").Append(TaxCents.ToString()).Append("\r\n");
            desc.Append("   Tips: ").Append(TipsCents.ToString()).Append("\r\n");
            desc.Append("   Distance: ").Append(TripDistance.ToString()).Append("\r\n");
            desc.Append("   Duration: ").Append(TripDurationSecs.ToString()).Append("\r\n");
        }
        return desc.ToString();
    }

    /// <summary>
    /// Members take 0 to 3 in order and are cast straight from the wire byte, so reordering them
    /// changes how device codes are read.
    /// </summary>
    public enum ExtendedDisplayStatus
    {
        Unknown,
        ForHire,
        Hired,
        Stopped,
    }

    /// <summary>
    /// Time is 0 and Distance is 1, matched against the raw counting-mode byte.
    /// </summary>
    public enum CountingModeType
    {
        Time,
        Distance
    }

}
