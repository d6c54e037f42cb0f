/*
 * Callback that receives a single type name string.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol
{
    #region TypeAheadEvent Delagate Defintion

    public delegate void TypeHelperEvent(string typeName);

    #endregion
}
