// Stand-in for DataMeshGroup.Fusion (not served here): only the members this project calls.
using System;
using System.Collections.Generic;

namespace DataMeshGroup.Fusion.Model.Transit
{
    public class Stop
    {
        public int StopIndex { get; set; }
        public string StopID { get; set; }
        public string StopName { get; set; }
        public decimal? Latitude { get; set; }
        public decimal? Longitude { get; set; }
        public DateTime Timestamp { get; set; }
        public string ZoneID { get; set; }
    }

    public class Trip
    {
        public decimal? TotalDistanceTravelled { get; set; }
        public List<Stop> Stops { get; set; }
    }

    public class TransitData
    {
        public bool IsWheelchairEnabled { get; set; }
        public Trip Trip { get; set; }
    }
}
