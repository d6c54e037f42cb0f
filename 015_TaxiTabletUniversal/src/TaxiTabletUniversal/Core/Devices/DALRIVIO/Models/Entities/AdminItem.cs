namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities;

/// <summary>
/// An admin command carries no data; the message type names the command.
/// </summary>
public class AdminItem
{
}
