using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.ViewModels.Elements
{
    /// <summary>
    /// The region a map shows: its centre and how many degrees of latitude and longitude it spans.
    /// </summary>
    public class MapSpan
    {
        public LatLon Center { get; }
        public double LatitudeDegrees { get; }
        public double LongitudeDegrees { get; }

        public MapSpan(LatLon center, double latitudeDegrees, double longitudeDegrees)
        {
            Center = center;
            LatitudeDegrees = latitudeDegrees;
            LongitudeDegrees = longitudeDegrees;
        }
    }
}
