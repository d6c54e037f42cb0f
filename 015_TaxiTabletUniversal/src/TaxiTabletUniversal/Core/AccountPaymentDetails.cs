/*
 * Describes an account payment, built empty, from an account name and number, or from a card swipe
 * response whose rules XML is parsed once in the constructor. That parse fills the error list, the
 * required-field entries the user must fill, the tip ban and the fee and charge limits, which no
 * code here changes afterwards. The description properties turn the account name, number, card
 * type and order number into long, short and terse labels, following fleet settings that hide the
 * number or switch off advanced accounts. AuthorizedTip caps the requested tip against the maximum
 * charge, and AuthorizedPayment and PaymentBreakdown build on it.
 */
using MvvmCross;
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using TaxiTabletUniversal.Core.ClientProtocol.CardSwipe;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.Services;

namespace TaxiTabletUniversal.Core
{
    [DataContract]
    public class AccountPaymentDetails : PaymentDetails
    {
        /// <summary>
        /// Element names searched for anywhere in the rules XML; only the first four have entries
        /// in the template below, while _OPR only pulls in other keys.
        /// </summary>
        private const string _APR = "APR";
        private const string _UR = "UR";
        private const string _UPR = "UPR";
        private const string _ONR = "ONR";
        private const string _OPR = "OPR";

        /// <summary>
        /// Shared template that is never handed out: the swipe constructor copies matching entries
        /// so each payment gets its own Value and IsSelected state, and the order here fixes the
        /// order of RequiredFields.
        /// </summary>
        private static readonly AccountFieldMetaData[] _RequiredAccountFields = new AccountFieldMetaData[]
        {
            new AccountFieldMetaData{RequiredKey = _APR, Description = "Account PIN", TrackIndex = 1, SegmentIndex = 4},
            new AccountFieldMetaData{RequiredKey = _UR, Description = "User Number", TrackIndex = 1, SegmentIndex = 3},
            new AccountFieldMetaData{RequiredKey = _UPR, Description = "User PIN", TrackIndex = 1, SegmentIndex = 1},
            new AccountFieldMetaData{RequiredKey = _ONR, Description = "Order Number", TrackIndex = 1, SegmentIndex = 2}
        };

        [DataMember]
        private readonly string _AccountName;
        [DataMember]
        private readonly string _DriverPickupInfo;
        [DataMember]
        private readonly decimal _FixedFee;
        [DataMember]
        private readonly decimal _CustomerPaysFirst;
        [DataMember]
        private readonly decimal _MaximumChargeAmount;
        [DataMember]
        private readonly decimal _MinimumChargeAmount;
        [DataMember]
        private readonly decimal _AccountPercentRatio;
        [DataMember]
        private readonly decimal _PercentFee;

        [DataMember]
        public string AccountNumber { get; set; } = "";
        [DataMember]
        public string OrderNumber { get; set; } = "";
        [DataMember]
        public CardSwipeRecord CardSwipeRecord { get; set; }
        [DataMember]
        public string CardType { get; set; } = "";
        [DataMember]
        public decimal AuthorizedPaymentExTip { get; set; }
        [DataMember]
        public decimal Fare { get; set; }
        [DataMember]
        public decimal? RequestedTip { get; set; }
        [DataMember]
        public bool ForbidTips { get; }
        [DataMember]
        public bool IsDiscountInformationPresent { get; set; }
        [DataMember]
        public AccountFieldMetaData[] RequiredFields { get; }
        [DataMember]
        public string[] Errors { get; }

        public string AccountName => _AccountName;
        public string DriverPickupInfo => _DriverPickupInfo;
        public override string PaymentType => AppState.Language.Account;
        public decimal FixedFee => _FixedFee;
        public decimal PercentFee => _PercentFee;
        public decimal MaximumChargeAmount => _MaximumChargeAmount;
        public decimal MinimumChargeAmount => _MinimumChargeAmount;
        public decimal AccountPercentRatio => _AccountPercentRatio;
        public decimal CustomerPaysFirst => _CustomerPaysFirst;
        [IgnoreDataMember]
        public override bool CanDoAReversal => false;
        /// <summary>
        /// Read from fleet settings on every access, so it is not stored with the payment and
        /// follows the current setting.
        /// </summary>
        [IgnoreDataMember]
        public override bool RequiresSignature => !AppState.CityFleetSettings.NoAccountSignature;
        public override string Description
        {
            get
            {
                string description;

                // A card type takes precedence: the label is then the card type and account number
                // only, with no order number and no HideAccountNumber check.
                if (!String.IsNullOrEmpty(CardType))
                {
                    description = CardType + Environment.NewLine + AccountNumber;
                }
                else
                {
                    // Example: number "12345", name "Depot" and order "77" with the number not
                    // hidden give the localized Account word and "#12345", a new line, "Depot",
                    // then a new line with the Order word and "#77".
                    if (!String.IsNullOrWhiteSpace(AccountNumber) && !AppState.CityFleetSettings.HideAccountNumber)
                    {
                        description = $"{AppState.Language.Account} #{AccountNumber}{Environment.NewLine}{AccountName}"; ;
                    }
                    else
                    {
                        description = AppState.Language.Account + " " + AccountName;
                    }
                    if (!String.IsNullOrWhiteSpace(OrderNumber))
                    {
                        description += $"{Environment.NewLine}{AppState.Language.Order} #{OrderNumber}";
                    }
                }
                return description;
            }
        }

        public override string DescriptionShort
        {
            get
            {
                string description;

                if (!String.IsNullOrEmpty(CardType))
                {
                    description = CardType + Environment.NewLine + AccountNumberTerse;
                }
                else
                {
                    // Same layout as Description, but the name and order number are cut to 18
                    // characters and the number takes the shortened form from AccountNumberTerse.
                    string accountName = AccountName.Ellipsize(18);
                    if (!String.IsNullOrWhiteSpace(AccountNumber) && !AppState.CityFleetSettings.HideAccountNumber)
                    {
                        description = $"{AppState.Language.Acct} #{AccountNumberTerse}{Environment.NewLine}{accountName}"; ;
                    }
                    else
                    {
                        description = AppState.Language.Account + " " + accountName;
                    }
                    if (!String.IsNullOrWhiteSpace(OrderNumber))
                    {
                        description += $"{Environment.NewLine}{AppState.Language.Order} #{OrderNumber.Ellipsize(18)}";
                    }
                }
                return description;
            }
        }

        public override string DescriptionTerse
        {
            get
            {
                // The shortened number stands in only when advanced accounts are off and the
                // shortened name is blank; every other case returns the name cut to 9 characters.
                if (AppState.CityFleetSettings.NoAdvancedAccounts)
                {
                    if (!String.IsNullOrWhiteSpace(AccountNameTerse))
                    {
                        return AccountNameTerse;
                    }
                    else
                    {
                        return AccountNumberTerse;
                    }
                }
                return AccountNameTerse;
            }
        }

        public override string PaymentBreakdown
        {
            get
            {
                string breakdownText = "";
                // The discount passed here is always zero for accounts, and when text is appended
                // it is prefixed below with the ex-tip payment less that discount.
                breakdownText = AppendNonZeroPaymentToString(breakdownText, " - ", AppState.Language.Discount, AuthorizedDiscount);
                breakdownText = AppendNonZeroPaymentToString(breakdownText, " + ", AppState.Language.Tip_Short, AuthorizedTip);

                if (!string.IsNullOrEmpty(breakdownText))
                {
                    breakdownText = Money.DecimalToCurrencyString(AuthorizedPaymentExTip - AuthorizedDiscount, AppState.CurrentCulture) + " " + breakdownText;
                }

                return breakdownText;
            }
        }
        public override decimal AuthorizedPayment => AuthorizedPaymentExTip + AuthorizedTip;
        public override decimal AuthorizedDiscount => 0m;
        public decimal AuthorizedTip
        {
            get
            {
                // Example: maximum 50.00, ex-tip payment 45.00 and requested tip 10.00 give
                // min(10, 5) = 5.00, so AuthorizedPayment reaches exactly 50.00. A zero maximum
                // means no cap, a null request counts as 0, and ForbidTips forces 0.
                decimal authorisedTip = 0m;
                if (!ForbidTips)
                {
                    if (MaximumChargeAmount > 0m)
                    {
                        authorisedTip = Math.Min(RequestedTip.GetValueOrDefault(), MaximumChargeAmount - AuthorizedPaymentExTip);
                    }
                    else
                    {
                        authorisedTip = RequestedTip.GetValueOrDefault();
                    }
                }

                return authorisedTip;
            }
        }
        public string AccountNameTerse => AccountName.Ellipsize(9);
        public string AccountNumberTerse
        {
            get
            {
                var accNum = AccountNumber ?? ""; // In case this is null.
                // Numbers longer than 8 characters keep the first and last four around an
                // ellipsis, so "1234567890" becomes "1234…7890"; 8 or fewer are returned
                // unchanged.
                if (accNum.Length > 8)
                {
                    accNum = accNum.Substring(0, 4) + "…" + accNum.Substring(accNum.Length - 4, 4);
                }
                return accNum;
            }
        }
        public string CardTypeTerse => CardType.Ellipsize(9);
        /// <summary>
        /// Both simple constructors leave Errors and RequiredFields as empty arrays rather than
        /// null, and every fee and limit at zero.
        /// </summary>
        public AccountPaymentDetails()
        {
            _AccountName = "";
            _DriverPickupInfo = "";
            Errors = [];
            RequiredFields = [];
        }

        public AccountPaymentDetails(string accountName, string accountNumber)
        {
            _AccountName = accountName;
            AccountNumber = accountNumber;
            _DriverPickupInfo = "";
            Errors = [];
            RequiredFields = [];
        }

        public AccountPaymentDetails(CardSwipeResponse cardSwipeResponse)
        {
            // RulesXml must be well-formed XML with a root element; XDocument.Parse throws
            // otherwise and no payment is built.
            var doc = XDocument.Parse(cardSwipeResponse.RulesXml);
            var v = doc.Root;

            // Each E element at any depth contributes the text of its first child node.
            Errors = v.Descendants("E").Select(element => element.FirstNode.ToString()).ToArray();

            // Names of every element below the root, at any depth. The sequence is lazy, so each
            // Contains call re-walks the tree, and duplicates added by Concat do no harm because
            // the sequence is only searched.
            var nodeNames = v.Descendants().Select(element => element.Name.ToString());
            // Example: rules holding only OPR yield UR, UPR and ONR; rules holding only UPR yield
            // UR and UPR; APR appears only when its own element is present.
            if (nodeNames.Contains(_UPR))
            {
                nodeNames = nodeNames.Concat([_UR]);
            }
            if (nodeNames.Contains(_OPR))
            {
                nodeNames = nodeNames.Concat([_UR, _UPR, _ONR]);
            }

            // Filtering the template rather than the XML keeps the template order whatever order
            // the elements arrive in, and each match becomes a fresh copy with an empty Value.
            RequiredFields = _RequiredAccountFields.Where(field => nodeNames.Contains(field.RequiredKey)).Select(field => new AccountFieldMetaData
            {
                RequiredKey = field.RequiredKey,
                Description = field.Description,
                TrackIndex = field.TrackIndex,
                SegmentIndex = field.SegmentIndex
            }).ToArray();

            // Only a direct child T of the root is checked, and only the exact text "1" bans tips.
            ForbidTips = v.Elements("T").Select(x => x.Value).FirstOrDefault() == "1";
            // Defaults kept when there is no V element: no fixed fee, limits or customer-first
            // amount, and a ratio and percent of 100 that become 1 after the scaling at the end.
            _FixedFee = 0m;
            _PercentFee = 100m;
            _MaximumChargeAmount = 0m;
            _MinimumChargeAmount = 0m;
            _CustomerPaysFirst = 0m;
            _AccountPercentRatio = 100m;
            _PercentFee = 100m;

            // Only the first direct V child is read. Numbers are parsed with the current culture's
            // format, and a missing AN or ADPI leaves the name or pickup info null.
            var aliases = v.Elements("V").FirstOrDefault();
            if (aliases != null)
            {
                _AccountName = aliases.Elements("AN").Select(x => x.Value).FirstOrDefault();
                _DriverPickupInfo = aliases.Elements("ADPI").Select(x => x.Value).FirstOrDefault();
                // A failed or absent parse sets the field to 0, overriding the defaults above. A
                // missing AP or PF is restored to 100.
                decimal.TryParse(aliases.Elements("FF").Select(x => x.Value).FirstOrDefault(), out _FixedFee);
                decimal.TryParse(aliases.Elements("UL").Select(x => x.Value).FirstOrDefault(), out _MaximumChargeAmount);
                decimal.TryParse(aliases.Elements("LL").Select(x => x.Value).FirstOrDefault(), out _MinimumChargeAmount);
                decimal.TryParse(aliases.Elements("CF").Select(x => x.Value).FirstOrDefault(), out _CustomerPaysFirst);
                if (!decimal.TryParse(aliases.Elements("AP").Select(x => x.Value).FirstOrDefault(), out _AccountPercentRatio))
                    _AccountPercentRatio = 100m;
                if (!decimal.TryParse(aliases.Elements("PF").Select(x => x.Value).FirstOrDefault(), out _PercentFee))
                    _PercentFee = 100m;
            }
            else
            {
                _AccountName = "";
                _DriverPickupInfo = "";
            }

            // Every amount arrives in hundredths and is scaled down once here: UL "2500" becomes a
            // maximum of 25.00, and an absent AP becomes a ratio of 1.00. The getters above return
            // these scaled values.
            _FixedFee /= 100.0m;
            _MaximumChargeAmount /= 100.0m;
            _MinimumChargeAmount /= 100.0m;
            _CustomerPaysFirst /= 100.0m;
            _AccountPercentRatio /= 100.0m;
            _PercentFee /= 100.0m;
        }
    }
}
