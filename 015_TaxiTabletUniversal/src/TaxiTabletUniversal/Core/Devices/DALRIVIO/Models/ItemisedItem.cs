namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Models;

/// <summary>
/// One named amount in cents (an extra, levy or toll) on the shadow meter's display.
/// </summary>
public class ItemisedItem
{
	public string Name { get; set; }
	public int Amount { get; set; }
}
