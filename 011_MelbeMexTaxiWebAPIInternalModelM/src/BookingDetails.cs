/*
 * The full booking sent to a device. It extends the base booking with flags, offer conditions,
 * account, price and legs, and adds payment, metering and service-fee settings, each held in its
 * own type.
 */
using System;
using MelbeMex.Taxi.WebAPI.Core.Model;

namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class BookingDetails : BookingBase
    {
        public BookingFlags Flags { get; set; }
        public NameIdentifierAlias[] OfferConditions { get; set; }
        public BookingAccount Account { get; set; }
        public BookingPOC POC { get; set; }
        /// <summary>
        /// Price is a plain decimal rather than a nullable one, so an unset price reads as 0.
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// Each leg carries its own LegNumber in addition to its position in this array.
        /// </summary>
        public BookingLocation[] Locations { get; set; }
        public BookingRCCI RCCIPayment { get; set; }
        public BookingCreditCardProcessingFees CreditCardProcessingFees { get; set; }
        public BookingSoftMeterSettings SoftMeterSettings { get; set; }
        public BookingPreferredServiceFees PreferredServiceSettings { get; set; }
    }
}
