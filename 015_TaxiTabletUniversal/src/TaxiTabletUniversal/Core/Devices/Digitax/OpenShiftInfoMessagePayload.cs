/*
 * Decodes the open-shift header: a 4-digit shift number, a 10-character car field, an 8-digit
 * driver number and a start time given as day, month, 4-digit year, hour and minute. Each field is
 * fixed-width decimal text read in order. Any malformed field or impossible date is logged and
 * yields false.
 */
using System;

namespace TaxiTabletUniversal.Core.Devices.Digitax
{
    public class OpenShiftInfoMessagePayload : BasicMessagePayload
    {
        public ushort ShiftNumber { get; private set; }
        public string CarNumber { get; private set; } = string.Empty;
        public uint DriverNumber { get; private set; }
        public DateTime ShiftStartTime { get; private set; }

        /// <summary>
        /// Accepts any payload without reading it; only the binary form sets the properties.
        /// </summary>
        public override bool ParseASCII(byte[] payload)
        {
            return true;
        }

        public override bool ParseBinary(byte[] payload)
        {
            int day, month, year, hour, minute;
            int byteIndex = 0;
            try
            {
                ShiftNumber = Convert.ToUInt16(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteIndex, 4));
                CarNumber = DigitaxASCIIByteConverter.ReadShortString(payload, ref byteIndex, 10);
                DriverNumber = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteIndex, 8));
                day = Convert.ToInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteIndex, 2));
                month = Convert.ToInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteIndex, 2));
                year = Convert.ToInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteIndex, 4));
                hour = Convert.ToInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteIndex, 2));
                minute = Convert.ToInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteIndex, 2));
                // Unlike the closed-shift payload, this time keeps DateTimeKind.Unspecified and is
                // not converted to UTC. For example, the digits 31 12 2023 23 59 give 31 Dec 2023
                // 23:59:00.
                ShiftStartTime = new DateTime(year, month, day, hour, minute, 0);
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, "Failed binary parsing of OpenShiftInfoMessagePayload",
                    ex);
                return false;
            }
            return true;
        }

        public override string ToString()
        {
            const string format = "Shift #: {0}, Car #: {1}, Driver #: {2}, Shift Start: {3}";
            return String.Format(format, ShiftNumber, CarNumber, DriverNumber, ShiftStartTime);
        }
    }
}
