namespace TaxiTabletUniversal.Core.Entities
{
    /// <summary>
    /// SpecialPaymentType: Subsidy, TSS, EFT - Used with Mechanical Meters only
    /// </summary>
    public enum SpecialPaymentType
    {
        /// <summary>
        /// The values are implicit, starting at Subsidy = 0.
        /// </summary>
        Subsidy,
        TSS,
        EFT,

        // The names the job's payment code uses for the same methods.
        TaxiVoucher = Subsidy,
        Prepaid = TSS
    }
}
