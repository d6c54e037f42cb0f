/*
 * Holds one card payment on the tablet: the card data read from the terminal, the amounts
 * requested for the job, and the authorization result that comes back. From these it derives
 * display strings, masks and totals. An instance is created either empty with a fresh request ID,
 * or from a SybenoCardData read, which copies the raw card fields and maps the device's card and
 * swipe types onto the general enums. SetPaymentData then fixes the requested fare, tip and card
 * fee. Once AuthorizationResult is set, it drives the authorized totals, CardType, Description,
 * the signature check and the reversal check. Only DataMember properties are serialized, so the
 * full card number, tracks, PIN, CVV and expiry are not persisted, while the last four digits and
 * the amounts are.
 */
using Sybeno.RBA.SDK.Workflow;
using MvvmCross;
using MvvmCross.Commands;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Windows.Input;
using static TaxiTabletUniversal.Core.ClientProtocol.Payload.MessagePacket;
using TaxiTabletUniversal.Core.Payment;
using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Core
{
    [DataContract]
    public class CreditCardData : PaymentDetails
    {
        /// <summary>
        /// Null means no explicit value has been set, so IsRideCard falls back to detection. Once
        /// it is set, even to false, the stored value wins.
        /// </summary>
        private bool? _IsRideCard;

        /// <summary>
        /// Serialization reads this getter and deserialization calls the setter, so a detected
        /// value is restored as an explicit one and detection does not run again on the restored
        /// object.
        /// </summary>
        [DataMember]
        public bool IsRideCard
        {
            get
            {
                if (_IsRideCard != null)
                {
                    return (bool)_IsRideCard;
                }

                // Detection never treats a chip-read card (EMV contact or contactless) as a ride
                // card. Every other entry method defers to the BIN range check in
                // AuthorizationService on the full CardNumber.
                return
                    !(
                        EntryMethod == EntryMethodType.EMVContact ||
                        EntryMethod == EntryMethodType.EMVContactless
                        ) &&
                    TaxiTabletUniversal.Core.Payment.AuthorizationService.IsRideCardBINRange(CardNumber);
            }

            set
            {
                _IsRideCard = value;
            }
        }

        /// <summary>
        /// Holds a last-four value that was set directly. Deserialization sets it this way, because
        /// CardNumber itself is not serialized.
        /// </summary>
        private string _CardNumberLast4;

        [IgnoreDataMember]
        public int ExpiryMonth
        {
            get;
            set;
        }

        [IgnoreDataMember]
        public int ExpiryYear
        {
            get;
            set;
        }

        [IgnoreDataMember]
        public string CardNumber
        {
            get;
            set;
        }

        [DataMember]
        public string CardNumberLast4
        {
            get
            {
                // A stored value takes priority over one derived from CardNumber. Because the
                // serializer reads this getter, a derived last four is written out and later
                // restored into _CardNumberLast4.
                if (!string.IsNullOrWhiteSpace(_CardNumberLast4))
                {
                    return _CardNumberLast4;
                }

                if (!string.IsNullOrWhiteSpace(CardNumber))
                {
                    // Math.Max keeps Substring in range, so a number shorter than four characters,
                    // such as "12", is returned whole.
                    return CardNumber.Substring(Math.Max(0, CardNumber.Length - 4));
                }

                return string.Empty;
            }

            set
            {
                _CardNumberLast4 = value;
            }
        }

        [DataMember]
        public string TransactionApprovedReceipt 
        { 
            get; 
            set; 
        }

        [IgnoreDataMember]
        public string MAC_CheckDigit
        {
            get;
            set;
        }

        [IgnoreDataMember]
        public string MAC_StanNumber
        {
            get;
            set;
        }

        [IgnoreDataMember]
        public string MAC_RRN
        {
            get;
            set;
        }

        [IgnoreDataMember]
        public string MAC_CalculatedMACValue
        {
            get;
            set;
        }

        /// <summary>
        /// Encrypted PINBlock of up to 24 Character Hex Data + Key Serial Number + Key Checksum from the APS FEB 2016 (13 digit) @ 384 char.
        /// PINBlock and KSN are separated by 'X'.
        /// </summary>
        [IgnoreDataMember]
        public string PIN
        {
            get;
            set;
        }

        [IgnoreDataMember]
        public string Track1Data
        {
            get;
            set;
        }

        [IgnoreDataMember]
        public string Track2Data
        {
            get;
            set;
        }

        [IgnoreDataMember]
        public string Track3Data
        {
            get;
            set;
        }

        /// <summary>
        /// HEX coded. Unmodified EMV data from MSR. Required for API 3.9.7 and later for EMV cards
        /// </summary>
        [IgnoreDataMember]
        public string EmvData
        {
            get;
            set;
        }

        [IgnoreDataMember]
        public string CVV
        {
            get;
            set;
        }

        [IgnoreDataMember]
        public string ReversalText
        {
            get
            {
                return AppState.Language.Reversal;
            }
        }

        /// <summary>
        /// Key Serial Number, also known as Terminal SECD.
        /// </summary>
        [IgnoreDataMember]
        public string KeySerialNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Available balance on customer's debit card (3.7.0 and later)
        /// </summary>
        [IgnoreDataMember]
        public string AvailableBalance
        {
            get;
            set;
        }

        [DataMember]
        public string PaymentRequestID { get; set; }

        /// <summary>
        /// IsPaymentDataSet and the three amounts below have private setters, so only the
        /// SetPaymentData overloads change them.
        /// </summary>
        [DataMember]
        public bool IsPaymentDataSet
        {
            get; private set;
        }

        [DataMember]
        public decimal RequestedPaymentExTipExCardFee
        {
            get; private set;
        }

        [DataMember]
        public decimal RequestedTip
        {
            get; private set;
        }

        [DataMember]
        public decimal CardFee
        {
            get; private set;
        }

        [DataMember]
        public string RcciToken
        {
            get; set;
        }

        /// <summary>
        /// DisallowNull only affects nullable analysis. The property still starts unset, which is
        /// why the getters below check it for null.
        /// </summary>
        [DataMember]
        public TaxiTabletUniversal.Core.Payment.AuthorizationResult AuthorizationResult
        {
            get;
            [param: DisallowNull]
            set;
        }

        [IgnoreDataMember]
        public bool IsInteracDebit
        {
            get;
            set;
        }

        [DataMember]
        public PaymentMethodType PaymentMethod
        {
            get;
            set;
        }

        public enum PaymentMethodType
        {
            Unknown = 0,
            Debit = 1,
            Credit = 2,
        }

        [DataMember]
        public EntryMethodType EntryMethod
        {
            get;
            set;
        }

        public enum EntryMethodType
        {
            Unknown = 0,
            Keyed = 1,
            MSR = 2,
            TAP = 3,
            EMVContact = 4,
            EMVContactless = 5,
        }

        public string PIN_KSN
        {
            get
            {
                // Plain string concatenation: a null PIN or KeySerialNumber contributes nothing to
                // the result.
                return PIN + KeySerialNumber;
            }
        }

        public string CardType
        {
            get
            {
                // Order of preference: the card type reported by the authorization, then INTERAC
                // for Interac debit, then a prefix lookup on CardNumber, then "CARD".
                string cardTypeAbbrev = AuthorizationResult?.CardType;
                if (!string.IsNullOrWhiteSpace(cardTypeAbbrev))
                {
                    return cardTypeAbbrev;
                }

                if (IsInteracDebit)
                {
                    return "INTERAC";
                }

                if (!string.IsNullOrWhiteSpace(CardNumber))
                {
                    //see https://en.wikipedia.org/wiki/Payment_card_number
                    //and https://www.bincodes.com/international-company-id/

                    var mapArray =
                        new[,]
                        {
                            {"4","VISA"},
                            {"51","MC"},{"52","MC"},{"53","MC"},{"54","MC"},{"55","MC"},
                            {"34","AMEX"},{"37","AMEX"},
                            {"6011","DISC"},{"65","DISC"},
                            {"644","DISC"},{"645","DISC"},{"646","DISC"},{"647","DISC"},{"648","DISC"},{"649","DISC"},
                            {"3950","RIDE"},
                            {"640901","NBB"},
                            {"660829","NBB"},
                        };

                    // Rows are tried in table order and the first matching prefix wins, so any
                    // number starting with "4" is VISA. Example: "5412..." fails the "4", "51",
                    // "52" and "53" rows and matches "54", giving MC. A new prefix that overlaps
                    // an existing row must be placed above it.
                    for (int i = 0; i <= mapArray.GetLength(0) - 1; i++)
                    {
                        if (CardNumber.StartsWith(mapArray[i, 0]))
                        {
                            return mapArray[i, 1];
                        }
                    }
                }

                // Reached when there is no card number or no prefix matches.
                return "CARD";
            }
        }

        [DataMember]
        public string ReceiptNumber { get; set; }

        [DataMember]
        public string TransactionStatus
        {
            get;
            set;
        }

        [DataMember]
        public string ICCApplicationFileName { get; set; }

        [DataMember]
        public string ICCApplicationPreferredName { get; set; }

        //The First line of the Address of the merchant location 12 char
        [DataMember]
        public string MerchantAddress1 { get; set; }

        //The second line of the address
        [DataMember]
        public string MerchantAddress2 { get; set; }

        //The merchant name 12 charactyer max
        [DataMember]
        public string MerchantName { get; set; }

        [DataMember]
        public string MessageHost { get; set; }

        [DataMember]
        public string StartDate { get; set; }

        public string TransactionDataSource
        {
            get
            {
                // Keyed gives "M" and either EMV mode gives "C". Every other mode, including MSR,
                // TAP and Unknown, falls through to "S".
                switch (EntryMethod)
                {
                    case CreditCardData.EntryMethodType.Keyed:
                        return "M";
                    case CreditCardData.EntryMethodType.EMVContactless:
                    case CreditCardData.EntryMethodType.EMVContact:
                        return "C";
                }

                return "S";
            }
        }

        public string SantitizedCardNumber
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(CardNumber))
                {
                    char[] chars = CardNumber.ToCharArray();

                    // Keeps the first six and last four characters and zeros the rest, so
                    // "1234567890123456" becomes "1234560000003456". With ten or fewer characters
                    // the loop does not run and the number is returned unchanged.
                    for (int i = 6; i < chars.Length - 4; i++)
                    {
                        chars[i] = '0';
                    }
                    return new string(chars);
                }
                // Without a full number, the stored or derived last four is the only part
                // available.
                return CardNumberLast4;
            }
        }

        public bool IsRcci
        {
            get
            {
                return !string.IsNullOrWhiteSpace(RcciToken);
            }
        }

        public bool HasCardNumber
        {
            get
            {
                return !string.IsNullOrWhiteSpace(CardNumber);
            }
        }

        public string CardNumberMask
        {
            get
            {
                // A payment that carries an RCCI token is shown as in-app, whatever card data is
                // present.
                if (IsRcci)
                {
                    return "In-App";
                }
                // PadRight fills the type to seven characters with dots: "VISA" with last four
                // "1234" gives "VISA...1234". A type of seven or more characters is not shortened.
                return CardType.PadRight(7, '.') + CardNumberLast4;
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
                // Pads to twelve characters with asterisks, so "1234" gives "********1234". An
                // empty last four gives twelve asterisks.
                return CardNumberLast4.PadLeft(12, '*');
            }
        }

        /// <summary>
        /// D2 and D4 pad with leading zeros but never shorten, so the year appears with as many
        /// digits as ExpiryYear holds. The Sybeno constructor stores two-digit values, e.g. year 25
        /// and month 3 give "2503" for YYMM and "0325" for MMYY.
        /// </summary>
        public string ExpiryDateYYYYMM => ExpiryYear.ToString("D4") + ExpiryMonth.ToString("D2");
        public string ExpiryDateYYMM => ExpiryYear.ToString("D2") + ExpiryMonth.ToString("D2");
        public string ExpiryDateMMYY => ExpiryMonth.ToString("D2") + ExpiryYear.ToString("D2");
        public string ExpiryDateMMYYYY => ExpiryMonth.ToString("D2") + ExpiryYear.ToString("D4");
        
        public override string PaymentType
        {
            get
            {
                return AppState.Language.Card;
            }
        }

        public override string Description
        {
            get
            {
                // Starts from the masked card and adds the authorization code on a second line
                // when there is one, e.g. "VISA...1234" then "Auth #123456".
                string description = CardNumberMask;
                string authorisationCode = AuthorizationResult?.AuthorisationCode;

                if (!string.IsNullOrWhiteSpace(authorisationCode))
                {
                    description = description + Environment.NewLine + "Auth #" + authorisationCode;
                }
                
                return description;
            }
        }

        public override string DescriptionTerse
        {
            get { return CardNumberMask; }
        }

        public override string PaymentBreakdown
        {
            get
            {
                // Builds the text by passing it through the inherited AppendNonZeroPaymentToString
                // for discount, card fee and authorized tip, in that order, each with its own sign
                // prefix.
                string pd = "";
                pd = AppendNonZeroPaymentToString(pd, " - ", AppState.Language.Discount, AuthorizedDiscount);
                pd = AppendNonZeroPaymentToString(pd, " + ", AppState.Language.Fee, CardFee);
                pd = AppendNonZeroPaymentToString(pd, " + ", AppState.Language.Tip_Short, AuthorizedTip);
                return pd;
            }
        }

        /// <summary>
        /// the total amount of the transaction that has been authorized
        /// </summary>
        public override decimal AuthorizedPayment
        {
            get
            {
                // With no authorization yet, every authorized amount is zero.
                if (AuthorizationResult == null)
                {
                    return 0;
                }
                // The discount is added back to the amount charged to the card, so the total
                // covers both.
                return AuthorizationResult.TransactedCardAmount + AuthorizationResult.TransactedDiscount;
            }
        }

        /// <summary>
        /// authorized discount
        /// </summary>
        public override decimal AuthorizedDiscount
        {
            get
            {
                if (AuthorizationResult == null)
                {
                    return 0;
                }
                return AuthorizationResult.TransactedDiscount;
            }
        }

        /// <summary>
        /// The actual tip(s) that was/were authorized, as best we can figure. May differ from
        /// Authorized Tip, due to min fee and overtracking.
        /// </summary>
        public decimal AuthorizedTip
        {
            get
            {
                // Takes whatever was authorized beyond the requested fare and card fee, clamped
                // between zero and the requested tip. With fare 20, fee 1 and tip 5: authorized 24
                // gives 3, authorized 30 gives 5, and authorized 19 gives 0.
                return Math.Min(Math.Max(0, AuthorizedPayment - RequestedPaymentExTipExCardFee - CardFee), RequestedTip);
            }
        }

        public decimal AuthorizedPaymentExTip
        {
            // These subtractions use AuthorizedTip, so they inherit its clamping. They also
            // subtract the requested CardFee, not an authorized one.
            get { return AuthorizedPayment - AuthorizedTip; }
        }

        public decimal AuthorizedPaymentExCardFee
        {
            get { return AuthorizedPayment - CardFee; }
        }

        public decimal AuthorizedPaymentExTipExCardFee
        {
            get { return AuthorizedPayment - CardFee - AuthorizedTip; }
        }

        public decimal RequestedPayment
        {
            // The total asked of the card is fare plus tip plus card fee, e.g. 20 + 5 + 1 = 26.
            get { return RequestedPaymentExTipExCardFee + RequestedTip + CardFee; }
        }

        public int RequestedPaymentCents
        {
            get
            {
                // Conversion to integer cents is delegated to Money.DecimalToCents with the
                // current culture.
                return Money.DecimalToCents(RequestedPayment, AppState.CurrentCulture);
            }
        }

        public decimal RequestedPaymentExTip
        {
            get { return RequestedPaymentExTipExCardFee + CardFee; }
        }

        public int RequestedTipCents
        {
            get
            {
                return Money.DecimalToCents(RequestedTip, AppState.CurrentCulture);
            }
        }

        public int RequestedPaymentExTipExCardFeeCents
        {
            get
            {
                return Money.DecimalToCents(RequestedPaymentExTipExCardFee, AppState.CurrentCulture);
            }
        }

        /// <summary>
        /// We should use this when PaymentDetails itself is needed (does exist)
        /// </summary>
        /// <param name="PaymentData"></param>
        public void SetPaymentData(PaymentData PaymentData)
        {
            //IMPORTANT : we should not be calling this method from here
            //it is called from Job Payment screen where job modifications are done and payment is requested. This breaks functional abstraction expectation of keeping UX view model separated from business logic calculations
            RequestedPaymentExTipExCardFee = PaymentData.TotalPaymentDueExTipExCardFee;
            // Copies the three amounts as PaymentData gives them, without recalculating the card
            // fee or checking for a ride card.
            RequestedTip = PaymentData.RequestedTip;
            CardFee = PaymentData.CardFee;

            IsPaymentDataSet = true;
        }

        public void SetPaymentData(JobData jobData)
        {
            RequestedPaymentExTipExCardFee = jobData.PendingPayment;
            RequestedTip = jobData.PendingRequestedTip;

            // IsRideCard is read here, so EntryMethod and CardNumber, or an explicit IsRideCard,
            // must be set before this call. A ride card gets no card fee.
            if (IsRideCard)
            {
                CardFee = 0;
            }
            else
            {
                // The fee is computed from the amount excluding tip, so the tip never adds to it.
                CardFee = jobData.CalculateCreditCardFee(RequestedPaymentExTipExCardFee);
            }
            
            IsPaymentDataSet = true;
        }

        public static string GenerateRequestID()
        {
            // A GUID is 16 bytes, which Base64 writes as 24 characters ending in "==". Removing
            // the padding leaves a 22-character ID, which may still contain '+' or '/'.
            return Convert.ToBase64String(Guid.NewGuid().ToByteArray())
                .Replace("=", "");
        }

        public static PaymentMethodType IngeicoToGeneralPaymentType(CardTypes cardType)
        {
            PaymentMethodType paymentMethod = PaymentMethodType.Unknown;
            // Credit maps to Credit, EBT and Debit both map to Debit, and any other card type maps
            // to Unknown.
            switch (cardType)
            {
                case CardTypes.Credit:
                    paymentMethod = PaymentMethodType.Credit;
                    break;
                case CardTypes.EBT:
                case CardTypes.Debit:
                    paymentMethod = PaymentMethodType.Debit;
                    break;
                default:
                    break;
            }
            return paymentMethod;
        }

        public static EntryMethodType SybenoToGeneralSwipeType(SybenoCardData.SwipeModeTypes swipeModeEnum)
        {
            EntryMethodType entryMethod;
            // Each device swipe mode maps to one entry method: plain EMV becomes EMVContact, and
            // any unlisted mode becomes Unknown.
            switch (swipeModeEnum)
            {
                case SybenoCardData.SwipeModeTypes.MSR:
                    entryMethod = EntryMethodType.MSR;
                    break;
                case SybenoCardData.SwipeModeTypes.EMV:
                    entryMethod = EntryMethodType.EMVContact;
                    break;
                case SybenoCardData.SwipeModeTypes.TAP:
                    entryMethod = EntryMethodType.TAP;
                    break;
                case SybenoCardData.SwipeModeTypes.Manual:
                    entryMethod = EntryMethodType.Keyed;
                    break;
                case SybenoCardData.SwipeModeTypes.EMVContactless:
                    entryMethod = EntryMethodType.EMVContactless;
                    break;
                default:
                    entryMethod = EntryMethodType.Unknown;
                    break;
            }
            return entryMethod;
        }

        public CreditCardData()
        {
            // Each new payment gets its own request ID. DataContract deserialization does not run
            // constructors, so a restored object keeps its serialized ID.
            PaymentRequestID = GenerateRequestID();
        }

        public CreditCardData(SybenoCardData sybenoCardData)
        {
            // Reuses the device's request ID instead of generating one, so the two stay matched.
            PaymentRequestID = sybenoCardData.PaymentRequestID;

            string expiryStr = sybenoCardData.GetYYMM();
            // 99 and 01 are kept when the device gives no YYMM string of at least four characters.
            int expiryYear = 99;
            int expiryMonth = 01;
            if (expiryStr != null && expiryStr.Length >= 4)
            {
                // The first two characters are the year and the next two the month, so "2503"
                // gives year 25 and month 3. A non-numeric part sets that value to 0, because
                // TryParse clears its out argument on failure.
                int.TryParse(expiryStr.Substring(0, 2), out expiryYear);
                int.TryParse(expiryStr.Substring(2, 2), out expiryMonth);
            }

            PaymentMethod = IngeicoToGeneralPaymentType(sybenoCardData.CardType);
            EntryMethod = SybenoToGeneralSwipeType(sybenoCardData.SwipeMode);

            CardNumber = sybenoCardData.GetAccountNumber();

            ExpiryYear = expiryYear;
            ExpiryMonth = expiryMonth;

            Track1Data = sybenoCardData.Track1;
            Track2Data = sybenoCardData.Track2;
            Track3Data = sybenoCardData.Track3;
            EmvData = sybenoCardData.EMVData;
            IsInteracDebit = sybenoCardData.IsInterac;
            MAC_CheckDigit = sybenoCardData.MAC_CheckDigit;
            MAC_StanNumber = sybenoCardData.MAC_StanNumber;
            MAC_RRN = sybenoCardData.MAC_RRN;
            MAC_CalculatedMACValue = sybenoCardData.MAC_CalculatedMACValue;
            PIN = sybenoCardData.PIN;
            KeySerialNumber = sybenoCardData.KeySerialNumber;
        }

        internal void RefreshPaymentDependentProperties()
        {
            // CanDoAReversal depends on stored transaction IDs, device support and the current
            // job, none of which raise change notifications here. Callers invoke this after any of
            // those change.
            RaisePropertyChanged(() => CanDoAReversal);
        }

        [IgnoreDataMember]
        public override bool CanDoAReversal
        {
            get
            {
                // A reversal is offered only for the most recent successful terminal transaction.
                // The stored ID must exist and equal this payment's authorization transaction ID,
                // and the device must support reversal.
                if (
                    string.IsNullOrWhiteSpace(AppState.Storage.LastSuccesfulPaymentTerminalTransactionId) ||
                    (AuthorizationResult == null) ||
                    string.IsNullOrWhiteSpace(AuthorizationResult.TransactionId) ||
                    (AppState.Storage.LastSuccesfulPaymentTerminalTransactionId.CompareTo(AuthorizationResult.TransactionId) != 0) ||
                    !AppState.Devices.SupportsReversal
                    )
                {
                    return false;
                }

                // It also needs a current job that is not yet complete.
                return AppState.Jobs.TryGetCurrentJob(out JobData currentJob)
                    && !currentJob.IsComplete;
            }
        }

        [IgnoreDataMember]
        public override bool RequiresSignature
        {
            get
            {
                return AuthorizationResult != null && AuthorizationResult.SignatureRequired;
            }
        }

        public string ReverseTransactionText { get { return AppState.Language.Reverse_Payment; } }

        public ICommand TryReversalCommand
        {
            get
            {
                // Each read of the property creates a new command object.
                return new MvxCommand(
                    () =>
                    {
                        // The prompt offers two responses. Cancel re-notifies the payment view,
                        // and Reverse Payment passes this payment's AuthorizationResult to the
                        // device reversal.
                        List<MessageResponse> messageResponses = new List<MessageResponse>
                        {
                            new MessageResponse(
                                AppState.Language.Cancel,
                                BaseViewModel.Color_DefaultButton,
                                () => NotifyPaymentModifiedIfOnPaymentView()),

                            new MessageResponse(
                                AppState.Language.Reverse_Payment,
                                BaseViewModel.Color_AlertCritical,
                                () =>
                                {
                                    AppState.Devices.TryPaymentReversal(AuthorizationResult);
                                }),
                        };

                        // Because the device payment screen is cleared before the prompt, Cancel
                        // has to call NotifyPaymentModifiedIfOnPaymentView to notify the device
                        // with the current job again.
                        if (AppState.PageNav.IsOnPaymentView)
                        {
                            // Finish the Payment so we can do the Reversal
                            AppState.Devices.ClearPaymentScreen();
                        }

                        // The amount shown joins the inherited CurrencySymbol and
                        // AuthorizedPaymentText.
                        AppState.Messages.DisplayImmediateNotification(
                            AppState.Language.Reversal,
                            string.Format(AppState.Language.Would_you_like_to_Reverse_this_payment_for, CurrencySymbol + AuthorizedPaymentText),
                            messageResponses.ToArray());
                    });
            }
        }

        internal static void NotifyPaymentModifiedIfOnPaymentView()
        {
            // Does nothing unless the payment view is showing and a current job exists.
            if (AppState.PageNav.IsOnPaymentView && AppState.Jobs.TryGetCurrentJob(out JobData currentJob))
            {
                AppState.Devices.NotifyPaymentModified(currentJob);
            }
        }
    }
}
