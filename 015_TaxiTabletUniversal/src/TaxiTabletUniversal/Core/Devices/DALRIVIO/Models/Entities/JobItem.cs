/*
 * Plain settable holder for a job number and four job flags, used as MeterItem.Job.
 */
namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities;

public class JobItem
{
	public ulong Number { get; set; }
	public bool FixedPrice { get; set; }
	public bool HideSoftmeterDisplay { get; set; }
	public bool StreetHail { get; set; }
	public bool IsCnp { get; set; }
}
