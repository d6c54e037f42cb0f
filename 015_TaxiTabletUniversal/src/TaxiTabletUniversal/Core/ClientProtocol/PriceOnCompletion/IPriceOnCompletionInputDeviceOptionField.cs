using System.Collections.Generic;

namespace TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion
{
    /// <summary>
    /// A field holding a list of options. When MaxSelectable is reached, checking another option
    /// unchecks one of the others.
    /// </summary>
    public interface IPriceOnCompletionInputDeviceOptionField : IPriceOnCompletionInputDeviceField
    {
        #region Properties (2) 

        /// <summary>
        /// The list to select from.
        /// </summary>
        List<IPriceOnCompletionInputDeviceOption> Options { get; }

        /// <summary>
        /// Get the maximum number of options that can be checked.  Once this limit is reach any other
        /// ticked items are unticked when another item is ticked.
        /// </summary>
        int MaxSelectable { get; }

        #endregion Properties 
    }
}
