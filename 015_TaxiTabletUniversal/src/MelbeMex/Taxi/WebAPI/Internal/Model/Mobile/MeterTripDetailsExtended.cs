/*
 * Extends meter trip details with itemised levies, extras and tolls, payment flags, and distance
 * data. It also derives display values from the inherited fields: cents become decimals in the
 * current culture, times become local time, and metres become whole kilometres. The lists start
 * empty rather than null.
 */
using System;
using System.Collections.Generic;
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal;
using TaxiTabletUniversal.Core;

namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class MeterTripDetailsExtended : MeterTripDetails
    {
        public Guid? TripId { get; set; }
        public List<String> PaymentTypes { get; set; } = new List<String>();
        public bool IsNoJobCharge { get; set; }
        public bool IsFixedPriceEdited { get; set; }
        public List<LevyInfo> ItemisedLevies { get; set; } = new List<LevyInfo>();
        public List<ExtraInfo> ItemisedExtras { get; set; } = new List<ExtraInfo>();
        public List<TollInfo> ItemisedTolls { get; set; } = new List<TollInfo>();
        public UInt32 MeterTotalFareCents { get; set; }
        public UInt32 PromotionCents { get; set; }
        public UInt32 TollsCents { get; set; }
        public UInt32 LeviesCents { get; set; }
        public uint TotalDistanceSinceLastTripMeters { get; set; }
        public Int64 LifetimeTotalDistanceUponTripCompletionKm { get; set; }
        /// <summary>
        /// ToLocalTime leaves a Local-kind value unchanged and treats an Unspecified-kind value as
        /// UTC.
        /// </summary>
        public DateTime TripStartTime_local { get { return this.TripStartTime.ToLocalTime(); } }
        public DateTime TripEndTime_local { get { return this.TripEndTime.ToLocalTime(); } }
        /// <summary>
        /// These decimal values are recomputed on each read from the cent fields and
        /// AppState.CurrentCulture, so they follow culture changes.
        /// </summary>
        public decimal MeterTotal { get { return Money.DecimalFromCents(this.TotalFareCents, AppState.CurrentCulture); } }
        public decimal MeterFare { get { return Money.DecimalFromCents(this.RealFareCents, AppState.CurrentCulture); } }
        public decimal FixedFare { get { return Money.DecimalFromCents(this.FixedFareCents, AppState.CurrentCulture); } }
        public decimal CreditCardFee { get { return Money.DecimalFromCents(this.CreditCardFeeCents, AppState.CurrentCulture); } }
        /// <summary>
        /// The card fee is added to TotalFareCents, so 2500 plus 125 gives 2625 cents.
        /// </summary>
        public UInt32 TotalCents { get { return this.TotalFareCents + CreditCardFeeCents; } }
        public decimal Total { get { return Money.DecimalFromCents(this.TotalCents, AppState.CurrentCulture); } }
        /// <summary>
        /// This uses RealFareCents instead of TotalFareCents, so it covers only the metered fare
        /// plus the card fee.
        /// </summary>
        public UInt32 MeterFarePlusSurchargeCents { get { return this.RealFareCents + CreditCardFeeCents; } }
        public decimal MeterFarePlusSurcharge { get { return Money.DecimalFromCents(this.MeterFarePlusSurchargeCents, AppState.CurrentCulture); } }
        public decimal Promotion { get { return Money.DecimalFromCents(this.PromotionCents, AppState.CurrentCulture); } }
        public decimal Tips { get { return Money.DecimalFromCents(this.TipsCents, AppState.CurrentCulture); } }
        public decimal Tolls { get { return Money.DecimalFromCents(this.TollsCents, AppState.CurrentCulture); } }
        public decimal Levies { get { return Money.DecimalFromCents(this.LeviesCents, AppState.CurrentCulture); } }
        /// <summary>
        /// Unlike the amounts around them, these values are stored directly and are not derived
        /// from cents.
        /// </summary>
        public decimal NonCashAmountPaidExSurcharge { get; set; }
        public decimal OwnerSurcharge { get; set; }
        public bool IsPaidByCash { get; set; }
        /// <summary>
        /// Integer division truncates, so 1999 metres is 1 km.
        /// </summary>
        public uint TotalDistanceSinceLastTrip_km { get { return this.TotalDistanceSinceLastTripMeters / 1000; } }
        public uint HiredDistance_km { get { return this.HiredDistanceMeters / 1000; } }
        /// <summary>
        /// Hired metres are subtracted before dividing, so 5400 minus 3200 gives 2200 metres, which
        /// is 2 km of unhired travel.
        /// </summary>
        public uint DistanceSinceLastTrip_km { get { return (this.TotalDistanceSinceLastTripMeters - HiredDistanceMeters) / 1000; } }
        /// <summary>
        /// An end time at or before the start gives a zero TimeSpan rather than a negative span.
        /// </summary>
        public TimeSpan TripDuration { get { if (this.TripEndTime > this.TripStartTime) return TripEndTime - TripStartTime; else return new TimeSpan(); } }
    }
}
