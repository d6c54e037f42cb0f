namespace TaxiTabletUniversal.Core.ClientProtocol
{
    /// <summary>
    /// Chooses how vehicles are grouped for statistics: by location, by the vehicle's area, or by a
    /// fixed list of areas.
    /// </summary>
    public enum VehicleStatsGroupingMode : int
    {
        DynamicVehicleLocation = 0,
        DynamicVehicleArea = 1,
        StaticAreaList = 2
    }
}
