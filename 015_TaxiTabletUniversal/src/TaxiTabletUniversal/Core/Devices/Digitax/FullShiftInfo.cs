/*
 * Holds one block of shift totals (counts, distances, amounts and times) read from a binary
 * payload as little-endian unsigned values. The cursor overload of ParseBinary reads them in wire
 * order, skips a fixed gap, reads seven custom values and the tips, and leaves the cursor after
 * the block so a caller can parse several blocks in a row. The single-argument overload starts at
 * offset 0.
 */
using System;

namespace TaxiTabletUniversal.Core.Devices.Digitax
{
    /// <summary>
    /// Setters are public, unlike the trip payload, so callers can change totals after parsing.
    /// </summary>
    public class FullShiftInfo : BasicMessagePayload
    {
        public uint TripsQuantity { get; set; }

        public uint UnitsQuantity { get; set; }

        public uint TotalDistanceMeters { get; set; }

        public uint HiredDistanceMeters { get; set; }

        public uint ForHireDistanceMeters { get; set; }

        public uint BlackTripDistanceMeters { get; set; }

        public uint OverSpeedDistanceMeters { get; set; }

        public uint TotalAmountCents { get; set; }

        public uint FareCents { get; set; }

        public uint ExtrasCents { get; set; }

        public uint CreditCardChargeCents { get; set; }

        public uint TaxCents { get; set; }

        public uint ForHireMovingTimeSeconds { get; set; }

        public uint HiredMovingTimeSeconds { get; set; }

        public uint WaitingTimeSeconds { get; set; }

        public uint TotalTimeSeconds { get; set; }

        /// <summary>
        /// Custom1 to Custom7 are stored as received with no unit applied by the parser; ToString
        /// prints only Custom3, labelled as a distance in meters.
        /// </summary>
        public uint Custom1 { get; set; }

        public uint Custom2 { get; set; }

        public uint Custom3 { get; set; }

        public uint Custom4 { get; set; }

        public uint Custom5 { get; set; }

        public uint Custom6 { get; set; }

        public uint Custom7 { get; set; }

        public uint TipsCents { get; set; }

        /// <summary>
        /// Reads 16 values, skips 84 bytes, then reads 8 more; the caller's index is advanced in
        /// place, so on success it points just past the block.
        /// </summary>
        public bool ParseBinary(byte[] payload, ref int byteIndex)
        {
            try
            {
                ReadLittleEndian(payload, ref byteIndex, out uint tmp);
                TripsQuantity = tmp;
                ReadLittleEndian(payload, ref byteIndex, out tmp);
                UnitsQuantity = tmp;
                ReadLittleEndian(payload, ref byteIndex, out tmp);
                TotalDistanceMeters = tmp;
                ReadLittleEndian(payload, ref byteIndex, out tmp);
                // Wire order differs from declaration order: for-hire distance comes before hired
                // distance, and credit-card charge before fare further down, so reordering these
                // reads swaps values.
                ForHireDistanceMeters = tmp;
                ReadLittleEndian(payload, ref byteIndex, out tmp);
                HiredDistanceMeters = tmp;
                ReadLittleEndian(payload, ref byteIndex, out tmp);
                BlackTripDistanceMeters = tmp;
                ReadLittleEndian(payload, ref byteIndex, out tmp);
                OverSpeedDistanceMeters = tmp;
                ReadLittleEndian(payload, ref byteIndex, out tmp);
                TotalAmountCents = tmp;
                ReadLittleEndian(payload, ref byteIndex, out tmp);
                CreditCardChargeCents = tmp;
                ReadLittleEndian(payload, ref byteIndex, out tmp);
                FareCents = tmp;
                ReadLittleEndian(payload, ref byteIndex, out tmp);
                ExtrasCents = tmp;
                ReadLittleEndian(payload, ref byteIndex, out tmp);
                TaxCents = tmp;
                ReadLittleEndian(payload, ref byteIndex, out tmp);
                ForHireMovingTimeSeconds = tmp;
                ReadLittleEndian(payload, ref byteIndex, out tmp);
                HiredMovingTimeSeconds = tmp;
                ReadLittleEndian(payload, ref byteIndex, out tmp);
                WaitingTimeSeconds = tmp;
                ReadLittleEndian(payload, ref byteIndex, out tmp);
                TotalTimeSeconds = tmp;
                // The 84 bytes between the time totals and the custom values are skipped unread.
                byteIndex += 84;
                ReadLittleEndian(payload, ref byteIndex, out tmp);
                Custom1 = tmp;
                ReadLittleEndian(payload, ref byteIndex, out tmp);
                Custom2 = tmp;
                ReadLittleEndian(payload, ref byteIndex, out tmp);
                Custom3 = tmp;
                ReadLittleEndian(payload, ref byteIndex, out tmp);
                Custom4 = tmp;
                ReadLittleEndian(payload, ref byteIndex, out tmp);
                Custom5 = tmp;
                ReadLittleEndian(payload, ref byteIndex, out tmp);
                Custom6 = tmp;
                ReadLittleEndian(payload, ref byteIndex, out tmp);
                Custom7 = tmp;
                ReadLittleEndian(payload, ref byteIndex, out tmp);
                TipsCents = tmp;
            }
            catch (Exception ex)
            {
                // On failure the index has already moved past the values read so far, and the
                // properties keep whatever was assigned before the throw.
                Logger.LogException(EventName, "Failed binary parsing of FullShiftInfo", ex);
                return false;
            }
            return true;
        }

        public override bool ParseASCII(byte[] payload)
        {
            return true;
        }

        /// <summary>
        /// Parses a payload that holds just one block, starting at its first byte.
        /// </summary>
        public override bool ParseBinary(byte[] payload)
        {
            int byteIndex = 0;
            return ParseBinary(payload, ref byteIndex);
        }

        public override string ToString()
        {
            // Amounts are printed as raw integers and distances with an m suffix; the time totals
            // are not included.
            return $"Trips: {TripsQuantity}, Units: {UnitsQuantity}, Total Dist: {TotalDistanceMeters}m, Hired Dist: {HiredDistanceMeters}m, For Hire Dist: {ForHireDistanceMeters}m, Black Trip Dist: {BlackTripDistanceMeters}m,\r\nOver Speed Dist: {OverSpeedDistanceMeters}m, Control Dist: {Custom3}m, Fare: {FareCents}, Extras: {ExtrasCents}, CC Charges: {CreditCardChargeCents}, Tax: {TaxCents}, Tips: {TipsCents}";
        }
    }
}
