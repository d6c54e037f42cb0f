namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities;

/// <summary>
/// Opens the link; the answer carries the key every later message is sent with.
/// </summary>
public class HandshakeItem
{
	public string AppVersion { get; set; }
	public string Imei { get; set; }
}
