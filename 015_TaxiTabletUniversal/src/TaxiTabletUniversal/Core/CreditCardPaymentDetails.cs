namespace TaxiTabletUniversal.Core
{
    using global::Sybeno.RBA.SDK.Workflow;
    using MvvmCross.Commands;
    using MvvmCross.ViewModels;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq.Expressions;
    using System.Net.Mime;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using System.Runtime.Versioning;
    using System.Windows.Input;
    using TaxiTabletUniversal.Core.ClientProtocol.CardSwipe;
    using TaxiTabletUniversal.Core.ClientProtocol.Payload;
    using static TaxiTabletUniversal.Core.ClientProtocol.Payload.MessagePacket;
    using TaxiTabletUniversal.Core.Payment;
    using TaxiTabletUniversal.Core.ViewModels;

    [DataContract]
    public class CreditCardPaymentDetails : PaymentDetails
    {
        [IgnoreDataMember]
        public string ReversalText
        {
            get
            {
                return AppState.Language.Reversal;
            }
        }

        [DataMember]
        public string PaymentRequestID { get; set; }

        /// <summary>
        ///   This is not serialized to the backend, it is only used between
        ///   the libray and the Sybeno device.
        /// </summary>
        [IgnoreDataMember]
        public int ExpiryMonth { get; set; }

        /// <summary>
        ///   This is not serialized to the backend, it is only used between
        ///   the libray and the Sybeno device.
        /// </summary>
        [IgnoreDataMember]
        public int ExpiryYear { get; set; }

        /// <summary>
        ///   This is not serialized to the backend, it is only used between
        ///   the libray and the Sybeno device.
        /// </summary>
        [IgnoreDataMember]
        public string CardNumber { get; set; }

        /// <summary>
        ///   This is not serialized to the backend, it is only used between
        ///   the libray and the Sybeno device.
        /// </summary>
        [IgnoreDataMember]
        public string CVV { get; set; }

        /// <summary>
        ///   This is not serialized to the backend, it is only used between
        ///   the libray and the Sybeno device.
        /// </summary>
        [IgnoreDataMember]
        public string Track1Data { get; set; }

        /// <summary>
        ///   This is not serialized to the backend, it is only used between
        ///   the libray and the Sybeno device.
        /// </summary>
        [IgnoreDataMember]
        public string Track2Data { get; set; }

        /// <summary>
        ///   This is not serialized to the backend, it is only used between
        ///   the libray and the Sybeno device.
        /// </summary>
        [IgnoreDataMember]
        public string Track3Data { get; set; }
        [IgnoreDataMember]
        public string EmvData { get; set; }

        /// <summary>
        ///   This is not serialized to the backend, it is only used between
        ///   the libray and the Sybeno device.
        /// </summary>
        [IgnoreDataMember]
        public bool IsInteracDebit { get; set; }

        /// <summary>
        ///   This is not serialized to the backend, it is only used between
        ///   the libray and the Sybeno device.
        /// </summary>
        [IgnoreDataMember]
        public string MAC_CheckDigit { get; set; }

        /// <summary>
        ///   This is not serialized to the backend, it is only used between
        ///   the libray and the Sybeno device.
        /// </summary>
        [IgnoreDataMember]
        public string MAC_StanNumber { get; set; }

        /// <summary>
        ///   This is not serialized to the backend, it is only used between
        ///   the libray and the Sybeno device.
        /// </summary>
        [IgnoreDataMember]
        public string MAC_RRN { get; set; }

        /// <summary>
        ///   This is not serialized to the backend, it is only used between
        ///   the libray and the Sybeno device.
        /// </summary>
        [IgnoreDataMember]
        public string MAC_CalculatedMACValue { get; set; }

        /// <summary>
        ///   This is not serialized to the backend, it is only used between
        ///   the libray and the Sybeno device.
        /// </summary>
        [IgnoreDataMember]
        public string PIN { get; set; }

        /// <summary>
        ///   This is not serialized to the backend, it is only used between
        ///   the libray and the Sybeno device.
        /// </summary>
        [IgnoreDataMember]
        public string KeySerialNumber { get; set; }

        /// <summary>
        ///   This is not serialised to the backend, it is only used between
        ///   the library and the payment terminal.
        /// </summary>
        [IgnoreDataMember]
        public string AvailableBalance { get; set; }

        [DataMember]
        public bool IsPaymentDataSet { get; private set; }

        [DataMember]
        public decimal RequestedPaymentExTipExCardFee { get; private set; }

        [DataMember]
        public decimal RequestedTip { get; set; }

        [DataMember]
        public decimal CardFee { get; set; }

        private bool ? _IsRideCard;
        [DataMember]
        public bool IsRideCard
        {
            get
            {
                // An explicit value, including one restored from serialization, overrides the
                // derived one; chip entries are never treated as ride cards here, whatever the
                // card number.
                return _IsRideCard ?? (EntryMethod != EntryMethodType.EMVContact &&
                                EntryMethod != EntryMethodType.EMVContactless &&
           Payment.AuthorizationService.IsRideCardBINRange(CardNumber));
            }
            set
            {
                _IsRideCard = value;
            }
        }
        /// <summary>
        /// Passes Unknown rather than the actual EntryMethod, so the answer depends on the card
        /// number alone.
        /// </summary>
        public bool HasMultiSwipePaymentFlow
        {
            get
            {
                return Payment.AuthorizationService.IsBalanceCheckRequiredOnCard(CardNumber, EntryMethodType.Unknown);
            }
        }

        public enum EntryMethodType
        {
            Unknown,
            Keyed,
            MSR,
            TAP,
            EMVContact,
            EMVContactless,
            Square,
            Ember
        }

        public enum PaymentMethodType
        {
            Unknown,
            Debit,
            Credit
        }

        [DataMember]
        public PaymentMethodType PaymentMethod { get; set; }
        [DataMember]
        public EntryMethodType EntryMethod { get; set; }

        private string _CardNumberLast4;
        /// <summary>
        ///   This is the last 4 digits of the credit card number.
        /// </summary>
        [DataMember]
        public string CardNumberLast4
        {
            get
            {
                // A stored value wins, so the backend's last four digits survive after CardNumber
                // is dropped, since CardNumber is not serialized.
                if (!string.IsNullOrWhiteSpace(_CardNumberLast4))
                {
                    return _CardNumberLast4;
                }
                if (!string.IsNullOrWhiteSpace(this.CardNumber))
                {
                    // Math.Max guards numbers shorter than four characters: "123" returns "123"
                    // instead of throwing.
                    return this.CardNumber.Substring(Math.Max(0, this.CardNumber.Length - 4));
                }
                // Never null, so callers such as CardNumberStarMask can pad it without a check.
                return string.Empty;
            }
            set
            {
                _CardNumberLast4 = value;
            }
        }

        /// <summary>
        ///   This is no longer used to store the requested tip from the backend.
        ///   as its value can be changed via the driver using the terminal.
        ///   It is used only to save the tip at the time the payment is made.
        /// </summary>
        [DataMember]
        public decimal? ReportedTip
        {
            get;
            set;
        }

        /// <summary>
        ///   All of the results from the authorization for the sake
        ///   of logging and potential debugging.
        /// </summary>
        [DataMember]
        public Payment.AuthorizationResult AuthorizationResult
        {
            get;
            set;
        } = new Payment.AuthorizationResult();

        /// <summary>
        ///   The RCCI token is only sent for a payment there was
        ///   no card swiped/entered and no tap sent.
        ///
        ///   i.e. Payment button pressed without any payment method selected.
        /// </summary>
        [DataMember]
        public string RcciToken { get; set; }

        [DataMember]
        public string TransactionApprovedReceipt { get; set; }

        [DataMember]
        public string ReceiptNumber { get; set; }

        [DataMember]
        public string TransactionStatus { get; set; }

        /// <summary>
        ///   For EMV Contact/Contactless transactions
        /// </summary>
        [DataMember]
        public string ICCApplicationFileName { get; set; }

        /// <summary>
        ///   For EMV Contact/Contactless transactions
        /// </summary>
        [DataMember]
        public string ICCApplicationPreferredName { get; set; }

        [DataMember]
        public string MerchantAddress1 { get; set; }

        [DataMember]
        public string MerchantAddress2 { get; set; }

        [DataMember]
        public string MerchantName { get; set; }

        [DataMember]
        public string MessageHost { get; set; }

        /// <summary>
        ///   Start Date aka Valid From of the card.
        /// </summary>
        [DataMember]
        public string StartDate { get; set; }

        public string PIN_KSN
        {
            get
            {
                return this.PIN + this.KeySerialNumber;
            }
        }

        public string CardType
        {
            get
            {
                // Order of precedence: the authorizer's card type, then the Interac flag, then the
                // prefix table, then the generic "CARD".
                string str = this.AuthorizationResult.CardType;
                if (!string.IsNullOrWhiteSpace(str))
                {
                    return str;
                }
                if (this.IsInteracDebit)
                {
                    return "INTERAC";
                }
                if (!string.IsNullOrWhiteSpace(this.CardNumber))
                {
                    // Matching is first prefix wins in table order, so a longer prefix must never
                    // sit below a shorter one that also matches it.
                    string[,] numArray = new string[, ] { { "4", "VISA" }, { "51", "MC" }, { "52", "MC" }, { "53", "MC" }, { "54", "MC" }, { "55", "MC" }, { "34", "AMEX" }, { "37", "AMEX" }, { "6011", "DISC" }, { "65", "DISC" }, { "644", "DISC" }, { "645", "DISC" }, { "646", "DISC" }, { "647", "DISC" }, { "648", "DISC" }, { "649", "DISC" }, { "3950", "RIDE" }, { "640901", "NBB" }, { "660829", "NBB" } };
                    for (int i = 0; i < numArray.GetLength(0); i++)
                    {
                        if (this.CardNumber.StartsWith(numArray[i, 0]))
                        {
                            return numArray[i, 1];
                        }
                    }
                }
                return "CARD";
            }
        }

        /// <summary>
        ///   This is used by receipt displays, not the header, for that use
        ///   the CardType property above.
        /// </summary>
        public override string PaymentType
        {
            get
            {
                return AppState.Language.Card;
            }
        }

        public override string PaymentTypeDisplay
        {
            get
            {
                if (this.IsRcci)
                {
                    return "In-App";
                }
                else
                {
                    return AppState.Language.Card;
                }
            }
        }

        public override string Description
        {
            get
            {
                string cardNumberMask = this.CardNumberMask;
                string authorisationCode = this.AuthorizationResult.AuthorisationCode;
                if (!string.IsNullOrWhiteSpace(authorisationCode))
                {
                    cardNumberMask = cardNumberMask + Environment.NewLine + "Auth #" + authorisationCode;
                }
                return cardNumberMask;
            }
        }

        public override string DescriptionTerse
        {
            get
            {
                return this.CardNumberMask;
            }
        }

        public override string PaymentBreakdown
        {
            get
            {
                // Parts are appended only when non-zero; if none apply the text stays empty and
                // IsPaymentBreakdownVisible hides it.
                string text = "";
                text = this.AppendNonZeroPaymentToString(text, " - ", AppState.Language.Discount, this.AuthorizedDiscount);
                if (!AppState.CityFleetSettings.HideCardFees)
                {
                    // When card fees are hidden the fee is left out of the breakdown, but the base
                    // amount below still excludes it.
                    text = this.AppendNonZeroPaymentToString(text, " + ", AppState.Language.Fee, this.CardFee);
                }
                text = this.AppendNonZeroPaymentToString(text, " + ", AppState.Language.Tip_Short, this.AuthorizedTip);
                if (!string.IsNullOrEmpty(text))
                {
                    // Base amount shown first, for example 50.00 authorized with 2.00 fee and 5.00
                    // tip gives 43.00 + 2.00 (Fee) + 5.00 (Tip).
                    text = Money.DecimalToCurrencyString(this.AuthorizedPaymentExTipExCardFee - this.AuthorizedDiscount, AppState.CurrentCulture, false) + " " + text;
                }
                return text;
            }
        }

        public override decimal AuthorizedPayment
        {
            get
            {
                // The discount is added back, so AuthorizedPayment is the gross amount before
                // discount, not what the card was charged.
                return this.AuthorizationResult.TransactedCardAmount + this.AuthorizationResult.TransactedDiscount;
            }
        }

        public override string AuthorizedPaymentText
        {
            get
            {
                if (!AppState.CityFleetSettings.HideCardFees)
                {
                    return Money.DecimalToCurrencyString(this.AuthorizedPayment, AppState.CurrentCulture, true);
                }
                return Money.DecimalToCurrencyString(this.AuthorizedPaymentExCardFee, AppState.CurrentCulture, true);
            }
        }

        public override decimal AuthorizedDiscount
        {
            get
            {
                return this.AuthorizationResult.TransactedDiscount;
            }
        }

        /// <summary>
        ///   The authorized tip is the <see cref="P:TaxiTabletUniversal.Core.CreditCardPaymentDetails.ReportedTip" /> if it exist,
        ///   or it is calculated by subtracting the requested payment less tip and less card fee
        ///   from the authorized payment, but not more than the requested tip.
        /// </summary>
        public decimal AuthorizedTip
        {
            get
            {
                // A recorded tip, even zero, wins over the computed one; only a null ReportedTip
                // falls back to ComputeImplicitTip.
                if (this.ReportedTip == null)
                {
                    return this.ComputeImplicitTip();
                }
                else
                {
                    return this.ReportedTip.GetValueOrDefault();
                }
            }
        }

        private decimal ComputeImplicitTip()
        {
            // The tip is whatever was authorized above the fare and fee, clamped to 0 and to the
            // requested tip. For example 55.00 authorized on a 45.00 fare with a 2.00 fee and a
            // 5.00 requested tip gives min(max(0, 8.00), 5.00) = 5.00.
            return Math.Min(Math.Max(decimal.Zero, this.AuthorizedPayment - this.RequestedPaymentExTipExCardFee - this.CardFee), this.RequestedTip);
        }

        public decimal AuthorizedPaymentExTip
        {
            get
            {
                return this.AuthorizedPayment - this.AuthorizedTip;
            }
        }

        public decimal AuthorizedPaymentExCardFee
        {
            get
            {
                return this.AuthorizedPayment - this.CardFee;
            }
        }

        public decimal AuthorizedPaymentExTipExCardFee
        {
            get
            {
                return this.AuthorizedPayment - this.CardFee - this.AuthorizedTip;
            }
        }

        public decimal RequestedPayment
        {
            get
            {
                return this.RequestedPaymentExTipExCardFee + this.RequestedTip + this.CardFee;
            }
        }

        /// <summary>
        ///   This should be the same as the <see cref="P:TaxiTabletUniversal.Core.JobData.PendingPayment" />. Expressed in cents.
        /// </summary>
        public int RequestedPaymentCents
        {
            get
            {
                return Money.DecimalToCents(this.RequestedPayment, AppState.CurrentCulture);
            }
        }

        public decimal RequestedPaymentExTip
        {
            get
            {
                return this.RequestedPaymentExTipExCardFee + this.CardFee;
            }
        }

        /// <summary>
        ///   The requested tip is the amount on the face of the card presented to the payment terminal
        ///   not the actual amount that is charged to the card.
        /// </summary>
        public int RequestedTipCents
        {
            get
            {
                return Money.DecimalToCents(this.RequestedTip, AppState.CurrentCulture);
            }
        }

        public int RequestedPaymentExTipExCardFeeCents
        {
            get
            {
                return Money.DecimalToCents(this.RequestedPaymentExTipExCardFee, AppState.CurrentCulture);
            }
        }

        /// <summary>
        ///   This is the short code used to identify the transaction type.
        ///
        ///   Main database is expecting a single character: S - Swiped | C - Chip and Pin or Contactless | M - Manual (Keyed)
        /// </summary>
        public string TransactionDataSource
        {
            get
            {
                string str;
                // Maps to the single backend code: M for keyed, C for either EMV mode, and S for
                // every other mode, including Unknown and TAP.
                EntryMethodType entryMethod = this.EntryMethod;
                if (entryMethod == EntryMethodType.Keyed)
                {
                    str = "M";
                    return str;
                }
                else if (entryMethod == EntryMethodType.EMVContact || entryMethod == EntryMethodType.EMVContactless)
                {
                    str = "C";
                    return str;
                }
                str = "S";
                return str;
            }
        }

        /// <summary>
        ///   This returns the masked credit card so that only the first 6 digits and last 4 digits are displayed.
        /// </summary>
        public string SantitizedCardNumber
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.CardNumber))
                {
                    char[] chrArray = this.CardNumber.ToCharArray();
                    // Zeroes every digit between the first 6 and last 4; a number of 10 digits or
                    // fewer comes back unchanged.
                    for (int i = 6; i < chrArray.Length - 4; i++)
                    {
                        chrArray[i] = '0';
                    }
                    return new string(chrArray);
                }
                // Falls back to the stored last four when the full number is not held, for example
                // after deserialization.
                return this.CardNumberLast4;
            }
        }

        /// <summary>
        ///   This flag tells the receipt generation what the payment method was.
        /// </summary>
        public bool IsRcci
        {
            get
            {
                return !string.IsNullOrWhiteSpace(this.RcciToken);
            }
        }

        /// <summary>
        ///   This tells us whether a credit card has been set.
        ///
        ///   Only used internally in regards to whether or not the payment
        ///   screen should display the wait for terminal input.
        /// </summary>
        public bool HasCardNumber
        {
            get
            {
                return !string.IsNullOrWhiteSpace(this.CardNumber);
            }
        }

        public string CardNumberMask
        {
            get
            {
                if (IsRcci)
                {
                    return "In-App";
                }
                // The card type is padded with dots to 7 characters, for example "VISA...1234";
                // longer types are not cut.
                return CardType.PadRight(7, '.') + this.CardNumberLast4;
            }
        }

        public string CardNumberStarMask
        {
            get
            {
                if (IsRcci)
                {
                    return "In-App Payment";
                }
                string cardNumberLast4 = this.CardNumberLast4;
                // Leading stars pad to 12 characters, so "1234" becomes "********1234", and an
                // empty value becomes all stars.
                return cardNumberLast4.PadLeft(12, '*');
            }
        }

        public string ExpiryDateYYYYMM
        {
            get
            {
                // D4 pads but never truncates, so a two-digit year from the terminal gives "0025"
                // here, while YYMM gives "25".
                return this.ExpiryYear.ToString("D4") + this.ExpiryMonth.ToString("D2");
            }
        }

        public string ExpiryDateYYMM
        {
            get
            {
                return this.ExpiryYear.ToString("D2") + this.ExpiryMonth.ToString("D2");
            }
        }

        public string ExpiryDateMMYY
        {
            get
            {
                return this.ExpiryMonth.ToString("D2") + this.ExpiryYear.ToString("D2");
            }
        }

        public string ExpiryDateMMYYYY
        {
            get
            {
                return this.ExpiryMonth.ToString("D2") + this.ExpiryYear.ToString("D4");
            }
        }

        [IgnoreDataMember]
        public override bool CanDoAReversal
        {
            get
            {
                JobData jobData;
                // A reversal is offered only for the terminal's most recent successful
                // transaction, when the device supports it and the current job is still open.
                return !string.IsNullOrWhiteSpace(AppState.Storage.LastSuccesfulPaymentTerminalTransactionId) &&
                    !string.IsNullOrWhiteSpace(AuthorizationResult.TransactionId) && 0 ==
                    AppState.Storage.LastSuccesfulPaymentTerminalTransactionId.CompareTo(AuthorizationResult.TransactionId) &&
                    AppState.Devices.SupportsReversal && AppState.Jobs.TryGetCurrentJob(out jobData) && !jobData.IsComplete;
            }
        }

        [IgnoreDataMember]
        public override bool RequiresSignature
        {
            get
            {
                return this.AuthorizationResult.SignatureRequired;
            }
        }

        public string ReverseTransactionText
        {
            get
            {
                return AppState.Language.Reverse_Payment;
            }
        }

        public CreditCardPaymentDetails()
        {
            this.PaymentRequestID = GenerateRequestID();
        }

        public CreditCardPaymentDetails(SybenoCardData sybenoCardData)
        {
            this.PaymentRequestID = sybenoCardData.PaymentRequestID;
            string yYMM = sybenoCardData.GetYYMM();
            // Defaults of year 99 and month 1 are used when the terminal gives no usable YYMM; a
            // failed TryParse sets the value to 0 instead.
            int num = 99;
            int num1 = 1;
            if (yYMM != null && yYMM.Length >= 4)
            {
                int.TryParse(yYMM.Substring(0, 2), out num);
                int.TryParse(yYMM.Substring(2, 2), out num1);
            }
            this.PaymentMethod = CreditCardPaymentDetails.IngeicoToGeneralPaymentType(sybenoCardData.CardType);
            this.EntryMethod = CreditCardPaymentDetails.SybenoToGeneralSwipeType(sybenoCardData.SwipeMode);
            this.CardNumber = sybenoCardData.GetAccountNumber();
            this.ExpiryYear = num;
            this.ExpiryMonth = num1;
            this.Track1Data = sybenoCardData.Track1;
            this.Track2Data = sybenoCardData.Track2;
            this.Track3Data = sybenoCardData.Track3;
            this.EmvData = sybenoCardData.EMVData;
            this.IsInteracDebit = sybenoCardData.IsInterac;
            this.MAC_CheckDigit = sybenoCardData.MAC_CheckDigit;
            this.MAC_StanNumber = sybenoCardData.MAC_StanNumber;
            this.MAC_RRN = sybenoCardData.MAC_RRN;
            this.MAC_CalculatedMACValue = sybenoCardData.MAC_CalculatedMACValue;
            this.PIN = sybenoCardData.PIN;
            this.KeySerialNumber = sybenoCardData.KeySerialNumber;
        }

        /// <summary>
        ///   This is used when an account payment is set.
        /// </summary>
        public void SetPaymentData(PaymentData PaymentData)
        {
            this.RequestedPaymentExTipExCardFee = PaymentData.TotalPaymentDueExTipExCardFee;
            this.RequestedTip = PaymentData.RequestedTip;
            this.CardFee = PaymentData.CardFee;
            this.IsPaymentDataSet = true;
        }

        /// <summary>
        ///   This is used when a card payment is set.
        /// </summary>
        public void SetPaymentData(JobData jobData)
        {
            this.RequestedPaymentExTipExCardFee = jobData.PendingPayment;
            this.RequestedTip = jobData.PendingRequestedTip;

            // IsRideCard must be evaluated after CardNumber and EntryMethod are set, because its
            // derived value depends on both; ride cards carry no card fee.
            if (IsRideCard)
            {
                this.CardFee = decimal.Zero;
            } 
            else
            {
                // The fee is computed on the fare excluding tip, so the tip never attracts a fee.
                this.CardFee = jobData.CalculateCreditCardFee(this.RequestedPaymentExTipExCardFee);
            }            
            this.IsPaymentDataSet = true;
        }

        public static CreditCardPaymentDetails.EntryMethodType SybenoToGeneralSwipeType(SybenoCardData.SwipeModeTypes swipeModeEnum)
        {
            CreditCardPaymentDetails.EntryMethodType entryMethodType;
            switch (swipeModeEnum)
            {
                case SybenoCardData.SwipeModeTypes.MSR:
                    {
                        entryMethodType = CreditCardPaymentDetails.EntryMethodType.MSR;
                        break;
                    }
                case SybenoCardData.SwipeModeTypes.EMV:
                    {
                        entryMethodType = CreditCardPaymentDetails.EntryMethodType.EMVContact;
                        break;
                    }
                case SybenoCardData.SwipeModeTypes.TAP:
                    {
                        entryMethodType = CreditCardPaymentDetails.EntryMethodType.TAP;
                        break;
                    }
                case SybenoCardData.SwipeModeTypes.Manual:
                    {
                        entryMethodType = CreditCardPaymentDetails.EntryMethodType.Keyed;
                        break;
                    }
                case SybenoCardData.SwipeModeTypes.EMVContactless:
                    {
                        entryMethodType = CreditCardPaymentDetails.EntryMethodType.EMVContactless;
                        break;
                    }
                default:
                    {
                        entryMethodType = CreditCardPaymentDetails.EntryMethodType.Unknown;
                        break;
                    }
            }
            return entryMethodType;
        }

        public static CreditCardPaymentDetails.PaymentMethodType IngeicoToGeneralPaymentType(CardTypes cardType)
        {
            // Cash cards map to Debit; any other card type stays Unknown.
            CreditCardPaymentDetails.PaymentMethodType paymentMethodType = CreditCardPaymentDetails.PaymentMethodType.Unknown;
            if (cardType == CardTypes.Credit)
            {
                paymentMethodType = CreditCardPaymentDetails.PaymentMethodType.Credit;
            }
            else if (cardType == CardTypes.Debit || cardType == CardTypes.Cash)
            {
                paymentMethodType = CreditCardPaymentDetails.PaymentMethodType.Debit;
            }
            return paymentMethodType;
        }

        public static string GenerateRequestID()
        {
            // 16 GUID bytes encode to 24 Base64 characters; dropping the two "=" pads leaves 22,
            // which may still contain '+' and '/'.
            return Convert.ToBase64String(Guid.NewGuid().ToByteArray()).Replace("=", "");
        }

        internal void RefreshPaymentDependentProperties()
        {
            // CanDoAReversal reads global state that sends no notification of its own, so bindings
            // refresh only when this method is called.
            this.RaisePropertyChanged<bool>(() => this.CanDoAReversal);
        }

        public ICommand TryReversalCommand
        {
            get
            {
                // A new command is built on every get, so binding code should not compare
                // instances.
                return new MvxCommand(() =>
                {
                    List<MessageResponse> messageResponses = new List<MessageResponse>
                    {
                        new MessageResponse(AppState.Language.Cancel, ViewModels.BaseViewModel.Color_DefaultButton, () => NotifyPaymentModifiedOnPaymentView()),
                        new MessageResponse(AppState.Language.Reverse_Payment, ViewModels.BaseViewModel.Color_AlertCritical, () =>
                        {
                            AppState.Devices.TryPaymentReversal(this.AuthorizationResult);
                        })
                    };

                    // The terminal's payment screen is cleared before the prompt so the terminal
                    // is not still waiting for a card while the driver decides.
                    if (AppState.PageNav.IsOnPaymentView)
                    {
                        AppState.Devices.ClearPaymentScreen();
                    }

                    AppState.Messages.DisplayImmediateNotification(AppState.Language.Reversal, string.Format(AppState.Language.Would_you_like_to_Reverse_this_payment_for, CurrencySymbol + this.AuthorizedPaymentText), messageResponses.ToArray());

                });
            }
        }

        internal static void NotifyPaymentModifiedOnPaymentView()
        {
            JobData currentJob;
            if (AppState.PageNav.IsOnPaymentView && AppState.Jobs.TryGetCurrentJob(out currentJob))
            {
                AppState.Devices.NotifyPaymentModified(currentJob);
            }
        }
    }
}
