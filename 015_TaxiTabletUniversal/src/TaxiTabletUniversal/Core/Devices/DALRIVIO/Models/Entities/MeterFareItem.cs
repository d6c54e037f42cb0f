using TaxiTabletUniversal.Core.Devices.DALRIVIO.Enums;
namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities;

/// <summary>
/// The meter as the passenger display shows it; MeterFare and the itemised amounts are in cents.
/// </summary>
public class MeterFareItem
{
	public MeterStatus Status { get; set; }
	public bool RoofLight { get; set; }
	public int MeterFare { get; set; }
	public TariffItem Tariff { get; set; }
	public List<ItemisedItem> Extras { get; set; }
	public List<ItemisedItem> Levies { get; set; }
	public List<ItemisedItem> ManualExtras { get; set; }
	public List<ItemisedItem> Tolls { get; set; }
}
