namespace TaxiTabletUniversal.Core.ClientProtocol.Tolls.Interfaces
{
    /// <summary>
    /// A toll road, possibly under a parent road. Running totals and activation counts are kept on
    /// it while a trip is running.
    /// </summary>
    public interface ITollRoad
    {
        /// <summary>
        /// Overall number of bytes for this message (don't change).
        /// </summary>
        ushort Size { get; set; }
        /// <summary>
        /// The name of the ITollRoad.
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// The unique ID of the ITollRoad.
        /// </summary>
        ushort ID { get; set; }
        /// <summary>
        /// The unique ID of the ITollRoad that this ITollRoad belongs to (if not the parent).
        /// </summary>
        ushort ParentTollRoadID { get; set; }
        /// <summary>
        /// The maximum toll that can be charged on this road
        /// </summary>
        ushort DefaultTripCapCents { get; set; }
        /// <summary>
        /// The nature of this ITollRoad
        /// </summary>
        TollRoadFlags Flags { get; set; }
        /// <summary>
        /// How many ITollGantry's the ITollRoad can trigger before not activating them
        /// </summary>
        byte MaxTriggerActivations { get; set; }
        /// <summary>
        /// The current cost to the driver for travelling this ITollRoad
        /// </summary>
        ushort RunningPriceCents { get; set; }
        /// <summary>
        /// Number of ITollGantry activations
        /// </summary>
        byte NumTriggerActivations { get; set; }
        /// <summary>
        /// if the toll is to be paid by the driver (taken from the fare)
        /// </summary>
        bool DriverSurcharge { get; }
        /// <summary>
        /// if the toll is to be paid by the fleet (added on top of fare)
        /// </summary>
        bool OwnerSurcharge { get; }
        /// <summary>
        /// If the number of ITollGantry crossings using this ITollRoad has been surpassed
        /// </summary>
        bool IsMaxActivationsBreached { get; }
    }
}
