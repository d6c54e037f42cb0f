namespace TaxiTabletUniversal.Core
{
    /// <summary>
    /// One rider's part of a shared (multi-hire) trip. An automatic share is given its part of
    /// the fare and extras as the trip goes on; a manual share owes the amount the driver set.
    /// Payments are recorded without tip and card fee, which are kept apart.
    /// </summary>
    public class RideShare
    {
        public enum AllocationTypeEnum
        {
            Automatic,
            Manual
        }

        public RideShare(string id, AllocationTypeEnum allocationType)
        {
            Id = id;
            AllocationType = allocationType;
        }

        public string Id { get; }

        public AllocationTypeEnum AllocationType { get; }

        public bool IsManualAllocation => AllocationType == AllocationTypeEnum.Manual;

        public decimal ExplicitShare { get; set; }

        public Money ForeignCurrency { get; set; }

        public decimal FareAllocation { get; set; }

        public decimal ExtrasAllocation { get; set; }

        public decimal TotalDistance { get; set; }

        public decimal Payments { get; set; }

        public decimal TipAllocation { get; set; }

        public decimal FeesAllocation { get; set; }

        /// <summary>
        /// What the share still owes: the set amount for a manual share, else its fare and extras,
        /// less what it has paid. It goes below zero when overpaid.
        /// </summary>
        public decimal RemainderDue => (IsManualAllocation ? ExplicitShare : FareAllocation + ExtrasAllocation) - Payments;
    }
}
