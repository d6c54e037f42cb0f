/*
 * Handshake payload carrying the app version and Imei, both empty by default.
 */
namespace ObdaZo.Messages;

public record HandshakeMessage
{
    public string AppVersion { get; init; } = "";
    public string Imei { get; init; } = "";
}
