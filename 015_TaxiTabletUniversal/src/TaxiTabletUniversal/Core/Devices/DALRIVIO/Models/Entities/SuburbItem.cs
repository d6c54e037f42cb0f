/*
 * Read-only suburb record, set once by its constructor.
 */
namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities;

public class SuburbItem
{
	public SuburbItem(string postcode, string states, string title, double latitude, double longtitude)
	{
		Postcode = postcode;
		States = states;
		// The title argument is stored as Name, and longtitude as Longitude.
		Name = title;
		Latitude = latitude;
		Longitude = longtitude;
	}

	public string Postcode { get; }
	public string States { get; }
	public string Name { get; }
	public double Latitude { get; }
	public double Longitude { get; }
}
