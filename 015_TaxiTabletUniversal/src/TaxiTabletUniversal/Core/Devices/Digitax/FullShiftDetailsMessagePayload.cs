/*
 * Decodes a full shift summary from a binary payload. Shift, car and driver numbers and the start
 * and end timestamps are read as fixed-width text, then two FullShiftInfo blocks, start then end,
 * are parsed in turn from the same advancing cursor. Timestamps are taken as this device's local
 * time and converted to UTC. The result is false if any step throws or either block fails to
 * parse.
 */
using System;

namespace TaxiTabletUniversal.Core.Devices.Digitax
{
    public class FullShiftDetailsMessagePayload : BasicMessagePayload
    {
        public ushort ShiftNumber { get; private set; }

        public string CarNumber { get; private set; } = string.Empty;

        public uint DriverNumber { get; private set; }

        public DateTime ShiftStartTime_UTC { get; private set; }

        public DateTime ShiftEndTime_UTC { get; private set; }

        public FullShiftInfo ShiftStartInfo { get; private set; } = new FullShiftInfo();

        public FullShiftInfo ShiftEndInfo { get; private set; } = new FullShiftInfo();

        public override bool ParseASCII(byte[] payload)
        {
            return true;
        }

        public override bool ParseBinary(byte[] payload)
        {
            bool retVal;
            // The five temporaries hold day, month, year, hour and minute in wire order and are
            // reused for both timestamps.
            int time1 = 0, time2 = 0, time3 = 0, time4 = 0, time5 = 0;

            int byteReadIndex = 0;
            try
            {
                // Numeric fields arrive as fixed-width text and are converted with Convert;
                // non-numeric text throws and is caught below, returning false.
                ShiftNumber = Convert.ToUInt16(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteReadIndex, 4));
                CarNumber = DigitaxASCIIByteConverter.ReadShortString(payload, ref byteReadIndex, 10);
                DriverNumber = Convert.ToUInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteReadIndex, 8));

                // Widths 2, 2, 4, 2 and 2 correspond to day, month, year, hour and minute, as the
                // argument order of the DateTime constructor below shows.
                time1 = Convert.ToInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteReadIndex, 2));
                time2 = Convert.ToInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteReadIndex, 2));
                time3 = Convert.ToInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteReadIndex, 4));
                time4 = Convert.ToInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteReadIndex, 2));
                time5 = Convert.ToInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteReadIndex, 2));
                // Seconds are fixed at 0 for the start; an impossible value such as month 13 makes
                // the constructor throw, which the catch turns into false.
                ShiftStartTime_UTC = new DateTime(time3, time2, time1, time4, time5, 0, DateTimeKind.Local).ToUniversalTime();

                time1 = Convert.ToInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteReadIndex, 2));
                time2 = Convert.ToInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteReadIndex, 2));
                time3 = Convert.ToInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteReadIndex, 4));
                time4 = Convert.ToInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteReadIndex, 2));
                time5 = Convert.ToInt32(DigitaxASCIIByteConverter.ReadShortString(payload, ref byteReadIndex, 2));
                // The end time uses second 59 so it covers its whole last minute.
                ShiftEndTime_UTC = new DateTime(time3, time2, time1, time4, time5, 59, DateTimeKind.Local).ToUniversalTime();

                // A fresh instance is created before parsing so a reused payload object does not
                // keep totals from an earlier parse.
                ShiftStartInfo = new FullShiftInfo();
                // FullShiftInfo.ParseBinary continues from byteReadIndex and leaves it after its
                // block, so the end block is read right after the start block; it catches its own
                // exceptions and returns false, so such a failure is logged by that class, not
                // here.
                if (ShiftStartInfo.ParseBinary(payload, ref byteReadIndex))
                {
                    ShiftEndInfo = new FullShiftInfo();
                    // The end block is parsed only when the start block succeeded; otherwise
                    // ShiftEndInfo keeps its previous instance.
                    retVal = ShiftEndInfo.ParseBinary(payload, ref byteReadIndex);
                }
                else
                    retVal = false;
            }
            catch (Exception ex)
            {
                Logger.LogException(EventName, "Failed binary parsing of FullShiftDetailsMessagePayload", ex);
                return false;
            }
            return retVal;
        }

        public override string ToString()
        {
            // Nested FullShiftInfo values are printed through their own ToString, each on its own
            // line.
            return $"Shift #: {ShiftNumber}, Car #: {CarNumber}, Driver #: {DriverNumber}, Shift Start (UTC): {ShiftStartTime_UTC}, Shift End (UTC): {ShiftEndTime_UTC}\r\nShift Start Info: {ShiftStartInfo}\r\nShift End Info: {ShiftEndInfo}";
        }
    }
}
