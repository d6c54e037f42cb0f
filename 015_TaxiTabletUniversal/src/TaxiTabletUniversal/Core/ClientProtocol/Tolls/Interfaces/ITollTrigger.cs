namespace TaxiTabletUniversal.Core.ClientProtocol.Tolls.Interfaces
{
    /// <summary>
    /// A pre-trigger gantry followed by a trigger gantry. Charging is limited by MaxActivations.
    /// </summary>
    public interface ITollTrigger
    {
        /// <summary>
        /// Overall number of bytes for this message (don't change value)
        /// </summary>
        ushort Size { get; set; }
        /// <summary>
        /// The unique ID of the ITollTrigger
        /// </summary>
        ushort ID { get; set; }
        /// <summary>
        /// The ITollGantry ID that needs to activated (within the guard time) before the TriggerGantry can be activated
        /// </summary>
        ushort PreTriggerGantryID { get; set; }
        /// <summary>
        /// The actual ITollGantry ID that can be activated
        /// </summary>
        ushort TriggerGantryID { get; set; }
        /// <summary>
        /// The default price in cents for this ITollTrigger
        /// </summary>
        ushort DefaultPriceCents { get; set; }
        /// <summary>
        /// The number of times this ITollTrigger can be activated
        /// </summary>
        byte MaxActivations { get; set; }
        /// <summary>
        /// The characteristics of the ITollTrigger
        /// </summary>
        TollTriggerFlags Flags { get; set; }
        /// <summary>
        /// How many times the ITollTrigger has been activated
        /// </summary>
        byte NumActivations { get; set; }
        /// <summary>
        /// meters (used after tolltrigger is activated for gps error calcs)
        /// </summary>
        ushort DistanceCompensationMeters { get; set; }
        /// <summary>
        /// for return to boundary scenarios (percentSum always paid in full)
        /// </summary>
        ushort DistanceReturnToBoundaryKm { get; set; }
        /// <summary>
        /// for return to boundary scenarios (ie centsForEachKm)
        /// </summary>
        ushort ReturnToBoundaryPriceCentsPerKm { get; set; }
        /// <summary>
        /// The default percentage charged for the ITollTrigger when activated
        /// </summary>
        uint DefaultPricePercentage { get; set; }
        /// <summary>
        /// If this ITollTrigger is a distance compensation for activation
        /// </summary>
        bool IsDistanceCompensation { get; }
        /// <summary>
        /// If this ITollTrigger is a levy
        /// </summary>
        bool IsLevy { get; }
        /// <summary>
        /// If this ITollTrigger is a return to boundary charge
        /// </summary>
        bool IsReturnToBoundary { get; }
        /// <summary>
        /// If the number of ITollGantry crossings using this ITollTrigger has been surpassed
        /// </summary>
        bool IsMaxActivationsBreached { get; }
        /// <summary>
        /// The Pre-Trigger and the Trigger Ids for the ITollTrigger
        /// </summary>
        (ushort Pre, ushort Trigger) Triggers { get; }
    }
}
