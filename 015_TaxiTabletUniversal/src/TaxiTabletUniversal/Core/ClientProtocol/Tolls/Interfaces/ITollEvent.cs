using System;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;

namespace TaxiTabletUniversal.Core.ClientProtocol.Tolls.Interfaces
{
    /// <summary>
    /// One toll that was applied on a trip. It links the gantry, trigger and road, and holds the
    /// amounts in cents.
    /// </summary>
    public interface ITollEvent
    {
        /// <summary>
        /// If this toll event should be sent to the base
        /// </summary>
        bool SendToBase { get; set; }
        /// <summary>
        /// Whether or not the toll event can be activated
        /// </summary>
        bool IsEnabled { get; set; }
        /// <summary>
        /// The amount that was added on top of the original fare
        /// </summary>
        ushort ExtraPriceCents { get; set; }
        /// <summary>
        /// the total fare
        /// </summary>
        ushort TotalPriceCents { get; set; }
        /// <summary>
        /// When this toll event was crossed/activated
        /// </summary>
        DateTime TimeStamp { get; set; }
        /// <summary>
        /// the ITollGantry that was crossed/activated
        /// </summary>
        ITollGantry TollGantry { get; set; }
        /// <summary>
        /// The ITollTrigger that the activated/crossed ITollGantry belongs to
        /// </summary>
        ITollTrigger TollTrigger { get; set; }
        /// <summary>
        /// The most local ITollRoad that was crossed/activated
        /// </summary>
        ITollRoad TollRoad { get; set; }
        /// <summary>
        /// the root ITollRoad
        /// </summary>
        ITollRoad RootTollRoad { get; set; }
        /// <summary>
        /// the currency symbol e.g. $
        /// </summary>
        string CurrencySymbol { get; }
        /// <summary>
        /// ExtraPriceCents as xx.xx
        /// </summary>
        string ExtraPriceFormatted { get; }
        /// <summary>
        /// Localised name of the ITollGantry
        /// </summary>
        string TollGantryName { get;}
        /// <summary>
        /// The ITollEvent as a tollEvent structure
        /// </summary>
        TollInfo TollEventInfo { get; }
        /// <summary>
        /// Whether or not the toll is selected for removal
        /// </summary>
        bool IsSelected { get; set; }
    }
}
