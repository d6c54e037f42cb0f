/*
 * Records a cash payment: the fare excluding tip, the tip, the cash handed over and any change,
 * with AuthorizedPayment as fare plus tip. It reports no discount, no reversal and no signature,
 * and every label is the localized Cash word. The shorter constructor assumes exact money, while
 * the longer one records the amount received, the change and an optional foreign currency.
 */
using System.Runtime.Serialization;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;

namespace TaxiTabletUniversal.Core
{
    [DataContract]
    public class CashPaymentDetails : PaymentDetails
    {
        [DataMember]
        public decimal CashReceived { get; set; }
        [DataMember]
        public decimal ChangeGiven { get; set; }
        [DataMember]
        public decimal AuthorizedPaymentExTip { get; set; }
        [DataMember]
        public decimal AuthorizedTip { get; set; }
        /// <summary>
        /// Cash received and change do not enter the authorized amount; only fare and tip do.
        /// </summary>
        public override decimal AuthorizedPayment => AuthorizedPaymentExTip + AuthorizedTip;

        /// <summary>
        /// This is used to display the payment breakdown on the screen and to print on the receipt.
        /// </summary>
        public override string PaymentBreakdown
        {
            get
            {
                string breakdownText = "";
                breakdownText = AppendNonZeroPaymentToString(breakdownText, " + ", AppState.Language.Tip_Short, AuthorizedTip);
                breakdownText = AppendNonZeroPaymentToString(breakdownText, " - ", AppState.Language.Change, ChangeGiven);
                if (!string.IsNullOrEmpty(breakdownText))
                {
                    // Shown amount is the fare plus change, followed by "+ tip" and "- change"
                    // parts; empty when both are zero.
                    breakdownText = Money.DecimalToCurrencyString(AuthorizedPaymentExTip + ChangeGiven, AppState.CurrentCulture) + " " + breakdownText;
                }

                return breakdownText;
            }
        }

        public override string PaymentType => AppState.Language.Cash;
        public override string Description => AppState.Language.Cash;
        public override string DescriptionTerse => AppState.Language.Cash;
        public override decimal AuthorizedDiscount => 0m;
        [DataMember]
        public bool IsUseTerminal { get; set; }
        /// <summary>
        /// Only eftpos cards can be reversed
        /// </summary>
        [IgnoreDataMember]
        public override bool CanDoAReversal => false;
        /// <summary>
        /// signature is only for eftpos transactions
        /// </summary>
        [IgnoreDataMember]
        public override bool RequiresSignature => false;

        public CashPaymentDetails()
        {
        }

        public CashPaymentDetails(decimal authorizedPaymentExTip, decimal authorizedTip, string detailDescription = null)
        {
            AuthorizedPaymentExTip = authorizedPaymentExTip;
            AuthorizedTip = authorizedTip;
            // Exact money is assumed: a 20.00 fare and 2.00 tip record 22.00 received, and
            // ChangeGiven stays 0.
            CashReceived = AuthorizedPaymentExTip + AuthorizedTip;
            DetailDescription = detailDescription;
        }

        public CashPaymentDetails(decimal authorizedPaymentExTip, decimal authorizedTip, decimal cashReceived, decimal changeGiven = 0m, Money foreignCurrency = null, string detailDescription = null)
        {
            // Amounts are stored as given, with no check that the cash received equals fare plus
            // tip plus change.
            AuthorizedPaymentExTip = authorizedPaymentExTip;
            AuthorizedTip = authorizedTip;
            CashReceived = cashReceived;
            ChangeGiven = changeGiven;
            DetailDescription = detailDescription;
            ForeignCurrency = foreignCurrency;
        }
    }
}
