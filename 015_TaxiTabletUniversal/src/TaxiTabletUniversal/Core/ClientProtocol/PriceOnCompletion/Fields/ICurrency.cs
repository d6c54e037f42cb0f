namespace TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion.Fields
{
    /// <summary>
    /// A field whose value is an amount of money.
    /// </summary>
    public interface ICurrency
    {
        #region Properties (1) 

        /// <summary>
        /// The current amount.
        /// </summary>
        decimal Value { get; }

        #endregion Properties 
    }
}
