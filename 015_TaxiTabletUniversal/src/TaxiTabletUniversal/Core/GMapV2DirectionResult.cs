using System.Collections.Generic;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core
{
    /// <summary>
    /// A route found by GMapV2Direction: its points, length in metres and travel time in seconds.
    /// </summary>
    public class GMapV2DirectionResult
    {
        public bool IsValid { get; set; }
        public List<LatLon> Directions { get; set; } = new List<LatLon>();
        public int Distance_m { get; set; }
        public int Time_s { get; set; }
    }
}
