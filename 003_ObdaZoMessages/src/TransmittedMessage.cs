/*
 * Pairs a vendor message type and id with a string payload.
 */
namespace ObdaZo.Messages;

public class TransmittedMessage
{
    public VendorMessageType MessageType { get; init; }
    public string VendorMessageId { get; init; } = "";
    public string Payload { get; init; } = "";
}
