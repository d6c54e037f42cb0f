/*
 * Groups a job, its meter fare and custom meter screen texts in one object.
 */
namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities;

public class MeterItem
{
	public JobItem Job { get; set; }
	public MeterFareItem Meter { get; set; }
	public IList<string> CustomMeterScreenTexts { get; set; }
}
