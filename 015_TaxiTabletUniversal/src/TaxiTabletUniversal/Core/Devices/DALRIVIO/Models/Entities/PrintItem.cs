namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities;

/// <summary>
/// Printer lines for the shadow meter's printer, one string a line.
/// </summary>
public class PrintItem
{
	public List<string> Text { get; set; }
}
