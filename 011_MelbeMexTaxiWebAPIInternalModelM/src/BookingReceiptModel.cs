/*
 * Three receipt shapes: a stored receipt with its HTML, a booking's reference to a receipt by ID
 * and URL, and a recipient record that adds phone numbers and email addresses.
 */
using System;
using System.Collections.Generic;

namespace MelbeMex.Taxi.WebAPI.Internal.Model.Mobile
{
    public class Receipt
    {
        public String CDNId { get; set; }
        /// <summary>
        /// The booking ID is an Int64 here, while BookingIdentifierContext holds it as a string.
        /// </summary>
        public Int64 BookingId { get; set; }
        public String ReceiptHtml { get; set; }
        public String ReceiptSummary { get; set; }
    }

    public class BookingReceipt
    {
        public String CDNId { get; set; }
        public Int64 BookingID { get; set; }
        public String ReceiptID { get; set; }
        public String ReceiptSummary { get; set; }
        public String ReceiptSASUrl { get; set; }
    }

    public class BookingReceiptRecipient
    {
        public String CDNId { get; set; }
        public String ReceiptID { get; set; }
        public String ReceiptSASUrl { get; set; }
        /// <summary>
        /// Recipients are typed as IEnumerable, so any sequence can be supplied, including an empty
        /// one.
        /// </summary>
        public IEnumerable<String> PhoneNumbers { get; set; }
        public IEnumerable<String> EmailAddresses { get; set; }
    }
}
