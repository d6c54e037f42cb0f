/*
 * Read-only access to the current value of a field as a decimal.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion.Fields
{
    public interface INumber
    {
        #region Properties (1) 

        /// <summary>
        /// The current value.
        /// </summary>
        decimal Value { get; }

        #endregion Properties 
    }
}
