/*
 * Meter-off request carrying the voucher, a money breakdown and POC entries, along with a response
 * type that has no members.
 */
using System;

namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class BookingMeterOffRequestData : BookingIdentifierContext
    {
        public String VoucherNumber { get; set; }
        /// <summary>
        /// The money parts are separate decimals, and this type computes no total from them.
        /// </summary>
        public decimal Fare { get; set; }
        public decimal Extras { get; set; }
        public decimal FlagFall { get; set; }
        public decimal Tolls { get; set; }
        public decimal Tips { get; set; }
        public decimal Discount { get; set; }
        public decimal CreditCardProcessingFee { get; set; }
        public POCEntry[] POC { get; set; }
    }

    /// <summary>
    /// A POC entry pairs a text identifier with a decimal value.
    /// </summary>
    public class POCEntry
    {
        public String Identifier { get; set; }
        public decimal Value { get; set; }
    }

    public class BookingMeterOffResponseData
    { }

}
