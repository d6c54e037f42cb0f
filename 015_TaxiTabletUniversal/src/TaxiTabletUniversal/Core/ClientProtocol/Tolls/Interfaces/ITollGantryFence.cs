using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.ClientProtocol.Tolls.Interfaces
{
    /// <summary>
    /// A line segment that the vehicle's path is tested against.
    /// </summary>
    public interface ITollGantryFence
    {
        /// <summary>
        /// If the ITollGantryFence has been crossed
        /// </summary>
        bool Crossed { get; set; }
        /// <summary>
        /// The mobile world position of the start of the ITollGantryFence line
        /// </summary>
        PointI XY0 { get; }
        /// <summary>
        /// The mobile world position of the end of the ITollGantryFence line
        /// </summary>
        PointI XY1 { get; }
        /// <summary>
        /// The lat/lon position of the start and end of the ITollGantryFence
        /// </summary>
        LatLon[] Line { get; }
    }
}
