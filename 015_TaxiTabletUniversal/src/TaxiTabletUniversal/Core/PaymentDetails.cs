/*
 * Forms the base of every recorded payment for a job. Subclasses supply the type labels,
 * descriptions, authorized amount and discount, breakdown, and the reversal and signature rules.
 * This class derives the text, cents and less-discount figures from those values. It also holds
 * the receipt, printing and payment terminal data that is serialized with the payment. It derives
 * from MvxNotifyPropertyChanged so that subclasses can raise change notices for bound views.
 */
namespace TaxiTabletUniversal.Core
{
    using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
    using MvvmCross.ViewModels;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    using TaxiTabletUniversal.Core.ClientProtocol.CardSwipe;

    [DataContract]
    public abstract class PaymentDetails : MvxNotifyPropertyChanged
    {
        /// <summary>
        /// Each new instance gets a fresh Guid; being a data member, the stored value is set back
        /// on deserialization.
        /// </summary>
        [DataMember]
        public Guid Id { get; set; } = Guid.NewGuid();

        public bool IsPrintIconVisible => AppState.CityFleetSettings.IsDigitalReceiptingEnabled || AppState.Devices.IsPrinterConnected;
        public bool IsPaymentBreakdownVisible => !string.IsNullOrWhiteSpace(this.PaymentBreakdown);

        public string ISOCurrencySymbol => AppState.CurrentRegion.ISOCurrencySymbol;
        public string CurrencySymbol
        {
            get
            {
                // Falls back to the culture's currency symbol when the region has no ISO code;
                // otherwise AppState.GetCurrencySymbol maps the ISO code to a symbol.
                return string.IsNullOrEmpty(this.ISOCurrencySymbol) ? AppState.CurrentCulture.NumberFormat.CurrencySymbol : AppState.GetCurrencySymbol(this.ISOCurrencySymbol);
            }
        }

        public abstract string PaymentType { get; }
        public abstract string Description { get; }
        public abstract string DescriptionTerse { get; }

        public abstract decimal AuthorizedPayment { get; }
        /// <summary>
        /// For card payments AuthorizedPayment is the card amount plus the discount, so this gives
        /// back the amount charged: a 20.00 charge with a 5.00 discount is 25.00 - 5.00 = 20.00.
        /// </summary>
        public decimal AuthorizedPaymentLessDiscount { get { return this.AuthorizedPayment - this.AuthorizedDiscount; } }

        public abstract decimal AuthorizedDiscount { get; }

        public virtual string AuthorizedPaymentText { get { return Money.DecimalToCurrencyString(this.AuthorizedPayment, AppState.CurrentCulture, true); } }
        public string AuthorizedPaymentLessDiscountText { get { return Money.DecimalToCurrencyString(this.AuthorizedPaymentLessDiscount, AppState.CurrentCulture, true); } }
        public string AuthorizedDiscountText { get { return Money.DecimalToCurrencyString(this.AuthorizedDiscount, AppState.CurrentCulture, true); } }

        public int AuthorizedPaymentCents { get { return Money.DecimalToCents(this.AuthorizedPayment, AppState.CurrentCulture); } }

        public abstract string PaymentBreakdown { get; }

        public virtual string PaymentTypeDisplay { get { return this.PaymentType; } }

        public virtual string DescriptionShort
        {
            get
            {
                // Splits Description at each line break, passes every line through Ellipsize(18)
                // and joins them again, so a card description with its Auth # line stays as two
                // separately shortened lines.
                return string.Join(Environment.NewLine, from x in this.Description.Split(Environment.NewLine)
                                                        select x.Ellipsize(18));
            }
        }

        public abstract bool CanDoAReversal { get; }

        public abstract bool RequiresSignature { get; }

        public virtual string AdditionalDetails
        {
            // DetailDescription wins even when it is an empty string, because ?? only skips null;
            // the foreign currency text comes next, and then an empty string.
            get { return this.DetailDescription ?? this.ForeignCurrency?.ToString(true) ?? ""; }
        }

        public bool HasAdditionalDetails => !string.IsNullOrWhiteSpace(this.AdditionalDetails);

        [DataMember]
        public Money ForeignCurrency { get; set; }

        [DataMember]
        public string DetailDescription { get; set; }

        [DataMember]
        public bool PrintedDriverReceipt { get; set; }

        [DataMember]
        public bool PrintedCustomerReceipt { get; set; }

        [DataMember]
        public bool IsAwaitingDigitalReceiptRecipientConfirmation { get; set; }

        [DataMember]
        public BookingReceipt DigitalReceipt { get; set; } = new BookingReceipt();

        [DataMember]
        public byte[] DigitalReceiptQRCode { get; set; } = Array.Empty<byte>();

        [DataMember]
        public HashSet<string> DigitalReceiptPhoneNumbers { get; set; } = new HashSet<string>();

        [DataMember]
        public HashSet<string> DigitalReceiptEmails { get; set; } = new HashSet<string>();

        [DataMember]
        public string PaymentTransactionNumber { get; set; }

        /// <summary>
        ///   This must be a
        ///   <see cref="NativeLibraries.NativePrinterDevice.IPaymentTerminal" />
        /// </summary>
        [DataMember]
        public object PaymentTerminal { get; set; }

        [DataMember]
        public string PaymentTerminalTransactionId { get; set; }

        [DataMember]
        public DateTime? PaymentTerminalTransactionTime { get; set; }

        /// <summary>
        ///   This must be a
        ///   <see cref="NativeLibraries.NativePrinterDevice.TransactionRecord" />
        /// </summary>
        [DataMember]
        public object PaymentTerminalResponse { get; set; }

        /// <summary>
        ///   This must be a
        ///   <see cref="NativeLibraries.NativePrinterDevice.MessageHeader" />
        /// </summary>
        [DataMember]
        public object PaymentTerminalMessageHeader { get; set; }

        /// <summary>
        ///   This must be a
        ///   <see cref="NativeLibraries.NativePrinterDevice.LiftFeeOutcome" />
        /// </summary>
        [DataMember]
        public object PaymentTerminalLiftFeeResponse { get; set; }

        /// <summary>
        /// The base returns an empty record; SubsidyPaymentDetails overrides it to fill track 1
        /// with its own marker and amount.
        /// </summary>
        public virtual CardSwipeRecord GetPaymentData()
        {
            return new CardSwipeRecord();
        }

        /// <summary>
        /// Appends the symbol, the formatted amount and the label in brackets only when value is
        /// non-zero, and negative values count. A zero value leaves text unchanged, so when
        /// discount, fee and tip are all zero the breakdown stays empty and
        /// IsPaymentBreakdownVisible is false.
        /// </summary>
        protected string AppendNonZeroPaymentToString(string text, string symbol, string label, decimal value)
        {
            if (value != 0)
            {
                text += $" {symbol} {Money.DecimalToCurrencyString(value, AppState.CurrentCulture, false)} ({label})";
            }
            return text;
        }
    }
}
