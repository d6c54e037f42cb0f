/*
 * Adds a SpecialPaymentType to PaymentDetails. SubsidyPaymentDetails is the concrete case: its
 * authorized amount is just the stored PaymentAmount, with no discount, breakdown, reversal or
 * signature. It also builds a CardSwipeRecord from itself.
 */
namespace TaxiTabletUniversal.Core
{
    using MvvmCross.ViewModels;
    using System.Runtime.Serialization;
    using TaxiTabletUniversal.Core.ClientProtocol.CardSwipe;
    using TaxiTabletUniversal.Core.Entities;

    [DataContract]
    public abstract class SpecialPaymentDetails : PaymentDetails
    {
        [DataMember]
        public SpecialPaymentType SpecialPaymentType { get; set; }

        public SpecialPaymentDetails(SpecialPaymentType specialPaymentType)
        {
            this.SpecialPaymentType = specialPaymentType;
        }
    }

    [DataContract]
    public class SubsidyPaymentDetails : SpecialPaymentDetails
    {
        [DataMember]
        public decimal PaymentAmount { get; set; }

        public override string PaymentType => AppState.Language.Subsidy;

        public override string Description => AppState.Language.Subsidy;

        public override string DescriptionTerse => AppState.Language.Subsidy;

        public override decimal AuthorizedPayment => this.PaymentAmount;
        public override decimal AuthorizedDiscount => 0;

        public override string PaymentBreakdown => "";

        [IgnoreDataMember]
        public override bool CanDoAReversal => false;

        [IgnoreDataMember]
        public override bool RequiresSignature => false;

        /// <summary>
        /// detailDescription defaults to an empty string, not null, so AdditionalDetails returns it
        /// and never reaches ForeignCurrency.
        /// </summary>
        public SubsidyPaymentDetails(SpecialPaymentType specialPaymentType, decimal paymentAmount, string detailDescription = "")
            : base(specialPaymentType)
        {
            this.PaymentAmount = paymentAmount;
            this.DetailDescription = detailDescription;
        }

        /// <summary>
        /// Builds a record whose track 1 holds "SBSD" and then the amount in cents as text.
        /// DebitAmountCents is set before being read back, so the track and the field carry the
        /// same number: with AuthorizedPaymentCents of 1234, track 1 holds "SBSD", "1234".
        /// </summary>
        public override CardSwipeRecord GetPaymentData()
        {
            CardSwipeRecord cardSwipeRecord = new CardSwipeRecord();
            cardSwipeRecord.Add(1);
            CardSwipeRecord.Track item = cardSwipeRecord[1];
            item.Add("SBSD");
            cardSwipeRecord.DebitAmountCents = this.AuthorizedPaymentCents;
            item.Add(cardSwipeRecord.DebitAmountCents.ToString());

            return cardSwipeRecord;
        }
    }
}
