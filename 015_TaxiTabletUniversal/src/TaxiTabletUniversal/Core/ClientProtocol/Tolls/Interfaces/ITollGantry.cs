using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.ClientProtocol.Tolls.Interfaces
{
    /// <summary>
    /// A toll gantry that is crossed through its Entrance fence and, for off ramps, its Exit fence.
    /// Size is a value from the wire and must stay unchanged.
    /// </summary>
    public interface ITollGantry
    {
        /// <summary>
        /// Overall number of bytes for this message (don't change value)
        /// </summary>
        ushort Size { get; }
        /// <summary>
        /// The name of the ITollGantry
        /// </summary>
        string Name { get; }
        /// <summary>
        /// Text that can be spoken to a driver by a text to speech engine
        /// </summary>
        string TextToSpeech { get; }
        /// <summary>
        /// The unique ID of the ITollGantry
        /// </summary>
        ushort ID { get; }
        /// <summary>
        /// The unique ID of the top level ITollRoad (ITollRoad.ID)
        /// </summary>
        ushort TollRoadID { get; }
        /// <summary>
        /// The ITollGantryFence representing the region crossed to enter an ON or EVENT-BASED toll gantry.
        /// </summary>
        ITollGantryFence Entrance { get; }
        /// <summary>
        /// The ITollGantryFence representing the region crossed to exit an OFF ramp toll gantry
        /// </summary>
        ITollGantryFence Exit { get; }
        /// <summary>
        /// Represents the nature of the ITollGantry
        /// </summary>
        TollGantryFlags Flags { get; }
        /// <summary>
        /// angle of intersection. must be within this limit to count as crossing.
        /// </summary>
        byte AngleThreshold { get; }
        /// <summary>
        /// The Id of the activation event which must occur before the ITollGantry can be considered activated.
        /// </summary>
        byte ActivationEventID { get; }
        /// <summary>
        /// The first object for the event, e.g. the Area ID if restricted to a particular area
        /// </summary>
        uint ActivationEventObject1 { get; }
        /// <summary>
        /// The second object for the event (not presently used)
        /// </summary>
        uint ActivationEventObject2 { get; }
        /// <summary>
        /// If the ITollGantry has been crossed/activated
        /// </summary>
        bool Crossed { get; set; }
        /// <summary>
        /// When the ITollGantry was crossed/activated
        /// </summary>
        uint TimeStamp { get; set; }
        /// <summary>
        /// If the ITollGantry has either the OnRamp or OffRamp flags set
        /// </summary>
        bool IsRamp { get; }
        /// <summary>
        /// If the ITollGantry has the OnRamp flag set
        /// </summary>
        bool IsOnRamp { get; }
        /// <summary>
        /// If the ITollGantry has the OffRamp flag set
        /// </summary>
        bool IsOffRamp { get; }
        /// <summary>
        /// If the ITollGantry has the EventBased flag set
        /// </summary>
        bool IsEventBased { get; }
        /// <summary>
        /// If the ITollGantry has the Virtual flag set
        /// </summary>
        bool IsVirtual { get; }
        /// <summary>
        /// If the ITollGantry has the Timeguard flag set
        /// </summary>
        bool IsTimeGuard { get; }
        /// <summary>
        /// If the ITollGantry has the Tunnel flag set
        /// </summary>
        bool IsTunnel { get; }

        /// <summary>
        /// Checks if the vehicle crossed an ON or OFF ramp gantry
        /// </summary>
        /// <param name="carP0">position of the vehicle at previous GPS location</param>
        /// <param name="carP1">current vehicle position</param>
        /// <returns>true if crossed, false if not</returns>
        bool IsCrossed(PointI carP0, PointI carP1);

        /// <summary>
        /// Reset history of crossing for an ON ramp
        /// </summary>
        void ClearCrossingHistory();
    }
}
