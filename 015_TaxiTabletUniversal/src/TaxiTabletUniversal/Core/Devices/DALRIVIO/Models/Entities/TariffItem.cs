/*
 * Settable holder for a tariff's id, name and description.
 */
namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities;

public class TariffItem
{
	public int Id { get; set; }
	public string Name { get; set; }
	public string Description { get; set; }
}
