/*
 * Record of one metered trip. It extends the booking identifier with dispatch, vehicle, driver,
 * trip and shift numbers, a fare breakdown in cents, start and end times, distances, tax, charge
 * detail and the raw meter bytes. Following the field names, amounts are uint cents, distances are
 * metres and durations are seconds.
 */
using System;

namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class MeterTripDetails: BookingIdentifierContext
    {
        public bool IsStreetHail { get; set; }
        public bool IsFixedPrice { get; set; }
        public ulong DispatchJobNumber { get; set; }
        public int VehicleID { get; set; }
        public int DriverNumber { get; set; }

        public ulong TripNumber { get; set; }
        public ulong ShiftNumber { get; set; }

        /// <summary>
        /// Cent fields are uint, so 1,000,000 cents is 10,000.00. Negative amounts cannot be
        /// stored, and the discount is its own field rather than a negative amount.
        /// </summary>
        public uint TotalFareCents { get; set; }
        public uint ExtrasCents { get; set; }
        public uint TipsCents { get; set; }
        public uint CreditCardFeeCents { get; set; }
        public uint DiscountCents { get; set; }

        public DateTime TripStartTime { get; set; }
        public DateTime TripEndTime { get; set; }
        public uint WaitingTimeSecs { get; set; }

        public uint TotalDistanceMeters { get; set; }
        public uint HiredDistanceMeters { get; set; }
        public uint OnCallDistanceMeters { get; set; }
        /// <summary>
        /// MaxSpeed is a byte, so it holds 0 to 255, and no unit is fixed here.
        /// </summary>
        public byte MaxSpeed { get; set; }

        public uint TaxCents { get; set; }
        /// <summary>
        /// TaxRate is a ushort with no scale defined in this type.
        /// </summary>
        public ushort TaxRate { get; set; }

        public uint InitialAmountCents { get; set; }
        public uint RealFareCents { get; set; }
        public uint MinimumFareCents { get; set; }
        public uint FixedFareCents { get; set; }
        public uint TimeChargeCents { get; set; }
        public uint DistanceChargeCents { get; set; }
        public uint TimePaidSecs { get; set; }
        public uint DistancePaidMeters { get; set; }


        public uint TimeMovingOverCrossSpeedSecs { get; set; }
        public uint DistanceMovingOverCrossSpeedMeters { get; set; }

        public uint MeterStartAreaNumber { get; set; }
        public uint MeterStopAreaNumber { get; set; }
        /// <summary>
        /// RawData keeps the meter's bytes alongside the parsed fields, and this type does not
        /// check one against the other.
        /// </summary>
        public byte[] RawData { get; set; }
    }
}
