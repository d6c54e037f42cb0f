using TaxiTabletUniversal.Core.Devices.DALRIVIO.Enums;
namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Models;

/// <summary>
/// The envelope of every shadow-meter message: the link key from the handshake, a running id
/// that answers repeat, the Unix time in seconds and the message type.
/// </summary>
public class BaseMessage
{
	public Guid? Key { get; set; }
	public long Id { get; set; }
	public long Timestamp { get; set; }
	public MessageType Type { get; set; }
}
