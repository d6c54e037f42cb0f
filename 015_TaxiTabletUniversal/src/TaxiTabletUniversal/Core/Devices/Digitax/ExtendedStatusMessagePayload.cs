/*
 * Decodes the meter's extended status, where each field is a fixed run of decimal digits converted
 * to a number, in either an ASCII or a binary variant. The constructor flag chooses a short form.
 * In that form the ASCII parser stops after fare and extras, and the binary parser also skips the
 * tariff position and sets TariffNumber to 0. A conversion or read failure is logged and returns
 * false. A successful ASCII parse also logs the decoded values.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace TaxiTabletUniversal.Core.Devices.Digitax;

public class ExtendedStatusMessagePayload : BasicMessagePayload
{
    /// <summary>
    /// Set once at construction. When true, the distance, waiting, pickup and lifetime fields are
    /// never read and keep their previous values.
    /// </summary>
    bool _useSimpleFormat;
    public ExtendedMeterStatus Status { get; private set; }
    public CountingModeType CountingMode { get; private set; }
    public bool PassengerDetected { get; private set; }
    public byte TariffNumber { get; private set; }
    public uint FareCents { get; private set; }
    public uint ExtrasCents { get; private set; }
    public uint TipsCents { get; private set; }
    public uint WaitingTimeSeconds { get; private set; }
    public uint PickupTimeSeconds { get; private set; }
    public uint LifetimeTotalDistanceKm { get; private set; }
    public uint TripDistanceMeters { get; private set; }

    public ExtendedStatusMessagePayload(bool useSimpleFormat = false) : base() 
    {
        _useSimpleFormat = useSimpleFormat;
    }
    public override bool ParseASCII(byte[] payload)
    {
        var offset = 0;
        try
        {
            // One digit per field here, so "2" becomes 2 and casts to Hired. A non-digit throws
            // and lands in the catch.
            Status = (ExtendedMeterStatus) Convert.ToByte(DigitaxASCIIByteConverter.ReadString(payload, ref offset, 1));
            CountingMode = (CountingModeType) Convert.ToByte(DigitaxASCIIByteConverter.ReadString(payload, ref offset, 1));
            // "0" gives false and any other digit gives true.
            PassengerDetected = Convert.ToBoolean(Convert.ToByte(DigitaxASCIIByteConverter.ReadString(payload, ref offset, 1)));

            TariffNumber = Convert.ToByte(DigitaxASCIIByteConverter.ReadString(payload, ref offset, 1));
            // Eight digits of cents, so "00001250" gives 1250.
            FareCents = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadString(payload, ref offset, 8));
            ExtrasCents = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadString(payload, ref offset, 8));

            if (!_useSimpleFormat)
            {
                // The field counts hundreds of meters: "00035" becomes 35 * 100 = 3500.
                TripDistanceMeters = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadString(payload, ref offset, 5)) * 100;
                WaitingTimeSeconds = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadString(payload, ref offset, 5));
                PickupTimeSeconds = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadString(payload, ref offset, 5));
                LifetimeTotalDistanceKm = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadString(payload, ref offset, 6));
            }

            // Logged after all fields are set, so ToString reflects this message.
            Logger.LogInformation("Derp", "ExtendedStatusMessagePayload", data: new Dictionary<string, object?> { { "Data", ToString() } });
        }
        catch (Exception e) 
        {
            Logger.LogException(EventName, "Failed ASCII parsing of ExtendedStatusMessagePayload", e);
            return false;
        }
        return true;
    }

    public override bool ParseBinary(byte[] payload)
    {
        var offset = 0;
        try
        {
            Status = (ExtendedMeterStatus)Convert.ToByte(DigitaxASCIIByteConverter.ReadShortString(payload, ref offset, 1));
            CountingMode = (CountingModeType)Convert.ToByte(DigitaxASCIIByteConverter.ReadShortString(payload, ref offset, 1));
            PassengerDetected = Convert.ToBoolean(Convert.ToByte(DigitaxASCIIByteConverter.ReadShortString(payload, ref offset, 1)));

            if (!_useSimpleFormat)
            {
                TariffNumber = Convert.ToByte(DigitaxASCIIByteConverter.ReadShortString(payload, ref offset, 1));
            }
            else
            {
                // In the short binary form the tariff position is present but ignored. The offset
                // still moves past it so the fare stays aligned.
                TariffNumber = 0;
                offset++;
            }

            FareCents = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref offset, 8));
            ExtrasCents = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref offset, 8));

            if (!_useSimpleFormat)
            {
                TripDistanceMeters = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref offset, 5)) * 100;
                WaitingTimeSeconds = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref offset, 5));
                PickupTimeSeconds = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref offset, 5));
                LifetimeTotalDistanceKm = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref offset, 6));
            }
        }
        catch (Exception e)
        {
            Logger.LogException(EventName, "Failed binary parsing of ExtendedStatusMessagePayload", e);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Trip details appear only for Hired and the two stopped-payment statuses; the lifetime
    /// distance is always appended.
    /// </summary>
    public override string ToString()
    {
        var desc = new StringBuilder();
        desc.Append($"Status: {Status.ToString()}, ");
        if ((Status == ExtendedMeterStatus.Hired) || (Status == ExtendedMeterStatus.StoppedPayment) || (Status == ExtendedMeterStatus.StoppedPaymentCanRestart))
        {
            desc.Append($"Tariff: {TariffNumber}, ");
            desc.Append($"Fare: {FareCents}, ");
            desc.Append($"Extras: {ExtrasCents}, ");
            desc.Append($"Trip Distance: {TripDistanceMeters}, ");
        }
        desc.Append($"Lifetime Total Distance: {LifetimeTotalDistanceKm}");
        return desc.ToString();
    }

    /// <summary>
    /// Values 0 to 4 in declaration order are cast directly from the parsed digit, so the order
    /// must match the device codes.
    /// </summary>
    public enum ExtendedMeterStatus { Unknown, ForHire, Hired, StoppedPaymentCanRestart, StoppedPayment }
    public enum CountingModeType { Time, Distance }

}
