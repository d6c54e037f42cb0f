/*
 * Decodes a closed-shift report: a header with shift number, car, driver and start and end times,
 * followed by two totals blocks parsed by LastClosedShiftInfo. Every field is fixed-width decimal
 * text read in order through one shared index, so the start block must be read before the end
 * block, and any width change shifts all later fields. Times are read as local clock values and
 * converted to UTC. Parsing failures are logged and reported as false rather than thrown.
 */
using System;

namespace TaxiTabletUniversal.Core.Devices.Digitax
{
    /// <summary>
    /// One totals block of 87 characters: widths 6, 7, 6, 6, 6, 6 and 5 for counts, distances and
    /// waiting time, then five 9-character money fields in cents.
    /// </summary>
    public class LastClosedShiftInfo
    {
        /// <summary>
        /// Declared here because this class has no base class to supply the logging event name.
        /// </summary>
        private const string EventName = "Digitax";

        public uint TripsQuantity { get; set; }
        public uint UnitsQuantity { get; set; }
        public uint TotalDistanceKm { get; set; }
        public uint HiredDistanceKm { get; set; }
        public uint ForHireDistanceKm { get; set; }
        public uint BlackTripDistanceKm { get; set; }
        public uint WaitingTimeHours { get; set; }
        public uint FareCents { get; set; }
        public uint ExtrasCents { get; set; }
        public uint CreditCardChargeCents { get; set; }
        public uint TaxCents { get; set; }
        public uint TipsCents { get; set; }


        /// <summary>
        /// Reads the twelve fields from byteIndex onward and leaves byteIndex after the block, so
        /// the caller can parse the next block from there. Convert.ToUInt32 tolerates surrounding
        /// spaces, but text such as "12a" or a negative number throws; the catch logs it and
        /// returns false, and the fields read before the failure stay set.
        /// </summary>
        public bool ParseBinary(byte[] payload, ref int byteIndex)
        {
            try
            {
                TripsQuantity = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteIndex, 6));
                UnitsQuantity = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteIndex, 7));
                TotalDistanceKm = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteIndex, 6));
                HiredDistanceKm = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteIndex, 6));
                ForHireDistanceKm = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteIndex, 6));
                BlackTripDistanceKm = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteIndex, 6));
                WaitingTimeHours = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteIndex, 5));
                FareCents = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteIndex, 9));
                ExtrasCents = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteIndex, 9));
                CreditCardChargeCents = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteIndex, 9));
                TaxCents = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteIndex, 9));
                TipsCents = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteIndex, 9));
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, "Failed binary parsing of LastClosedShiftInfo",
                    ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Money values are printed as raw cents, e.g. a FareCents of 1250 prints as "Fare: 1250".
        /// </summary>
        public override string ToString()
        {
            const string format = "Trips: {0}, Units: {1}, Total Dist: {2} km, Hired Dist: {3} km, For Hire Dist: {4} km, Black Trip Dist: {5} km,\r\n" +
                "Waiting Time: {6} hours, Fare: {7}, Extras: {8}, CC Charges: {9}, Tax: {10}, Tips: {11}";
            return String.Format(format, TripsQuantity, UnitsQuantity, TotalDistanceKm, HiredDistanceKm,
                ForHireDistanceKm, BlackTripDistanceKm, WaitingTimeHours, FareCents, ExtrasCents, CreditCardChargeCents,
                TaxCents, TipsCents);
        }
    }

    /// <summary>
    /// Header layout: shift 4, car 10, driver 8, then day 2, month 2, year 4, hour 2 and minute 2
    /// for the start and again for the end. That is 46 characters before the two 87-character
    /// blocks, 220 in all.
    /// </summary>
    public class LastClosedShiftMessagePayload : BasicMessagePayload
    {
        public ushort ShiftNumber { get; private set; }
        public string CarNumber { get; private set; } = string.Empty;
        public uint DriverNumber { get; private set; }
        public DateTime ShiftStartTime_UTC { get; private set; }
        public DateTime ShiftEndTime_UTC { get; private set; }
        public LastClosedShiftInfo ShiftStartInfo { get; private set; } = new LastClosedShiftInfo();
        public LastClosedShiftInfo ShiftEndInfo { get; private set; } = new LastClosedShiftInfo();

        /// <summary>
        /// Returns true without reading the payload, so after an ASCII parse the properties keep
        /// their defaults.
        /// </summary>
        public override bool ParseASCII(byte[] payload)
        {
            return true;
        }

        public override bool ParseBinary(byte[] payload)
        {
            // DPA sends local times, but we need to return UTC, so take this into consideration
            bool success;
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
                // The digits are taken as local time, e.g. "050320241407" gives 5 Mar 2024
                // 14:07:00 local, which is then shifted by the machine's UTC offset. An impossible
                // date such as month 13 throws and is caught below.
                ShiftStartTime_UTC = new DateTime(year, month, day, hour, minute, 0, DateTimeKind.Local).ToUniversalTime();
                day = Convert.ToInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteIndex, 2));
                month = Convert.ToInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteIndex, 2));
                year = Convert.ToInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteIndex, 4));
                hour = Convert.ToInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteIndex, 2));
                minute = Convert.ToInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteIndex, 2));
                // Second 59 makes the end cover its whole last minute, so minute 30 becomes
                // hh:30:59.
                ShiftEndTime_UTC = new DateTime(year, month, day, hour, minute, 59, DateTimeKind.Local).ToUniversalTime();
                ShiftStartInfo = new LastClosedShiftInfo();
                // The start block is parsed first because both blocks share byteIndex. If it
                // fails, the end block is not parsed and ShiftEndInfo keeps its earlier object.
                if (ShiftStartInfo.ParseBinary(payload, ref byteIndex))
                {
                    ShiftEndInfo = new LastClosedShiftInfo();
                    success = ShiftEndInfo.ParseBinary(payload, ref byteIndex);
                }
                else
                {
                    success = false;
                }
                
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, "Failed binary parsing of LastClosedShiftMessagePayload",
                    ex);
                return false;
            }
            // This can be false without any exception reaching this method, when a block's own
            // parse caught and logged its error.
            return success;
        }

        public override string ToString()
        {
            const string format = "Shift #: {0}, Car #: {1}, Driver #: {2}, Shift Start (UTC): {3}, Shift End (UTC): {4}\r\n" +
                "Shift Start Info: {5}\r\nShift End Info: {6}";
            return String.Format(format, ShiftNumber, CarNumber, DriverNumber, ShiftStartTime_UTC, ShiftEndTime_UTC,
                ShiftStartInfo, ShiftEndInfo);
        }
    }
}
