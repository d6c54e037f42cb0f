/*
 * Trip tracking record with pickup, drop-off and way-point lists; WayPoints is rebuilt from
 * TripWayPoints on every read.
 */
namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities;

public class VehicleTrackingItem
{
	public Guid TripId { get; set; }
	public string TripNumber { get; set; }
	public string BookingId { get; set; }
	public string CarNumber { get; set; }
	public string DriverNumber { get; set; }
	public VehicleLocationItem Pickup { get; set; }
	public VehicleLocationItem DropOff { get; set; }
	public List<GpsItem> ApproachWayPoints { get; set; } = new();
	public List<GpsItem> TripWayPoints { get; set; } = new();

	public List<GpsItem> WayPoints => Get25WayPoints();

	private List<GpsItem> Get25WayPoints()
	{
		if (TripWayPoints == null)
		{
			return new List<GpsItem>();
		}

		// Short lists come back as the same instance, not a copy.
		if (TripWayPoints.Count <= 25)
		{
			return TripWayPoints;
		}

		// Worked example: 100 points give divider 4, so 25 chunks. Dropping the last chunk and
		// taking each first point gives indices 0..96, then point 99 is added, for 25 in total.
		// With 60 points, divider 2 gives 29 + 1 = 30 points.
		var divider =
			(int)Math.Round(TripWayPoints.Count / 25f,
				MidpointRounding.ToEven);
		return TripWayPoints.Chunk(divider)
			.SkipLast(1)
			.Select(i => i.First())
			.ToList()
			?.Concat(new[] { TripWayPoints.Last() })
			?.ToList() ?? new List<GpsItem>();
	}
}
