namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities;

/// <summary>
/// What a payment request asked, sent with it so the pinpad can match a late answer to its job.
/// </summary>
public class LastRequestItem
{
	public string OperatorId { get; set; }
	public string DeviceId { get; set; }
	public string BusinessId { get; set; }
	public string SiteId { get; set; }
	public string ShiftNumber { get; set; }
	public string TripId { get; set; }
	public long StreetHailReference { get; set; }
	public ulong JobNumber { get; set; }
	public string MessageCategory { get; set; }
	public string ServiceId { get; set; }
	public DateTime RequestedTimeStamp { get; set; }
	public decimal RequestedAmount { get; set; }
	public int PaymentIndex { get; set; }
}
