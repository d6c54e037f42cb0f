/*
 * Mutable client connection state: connected flag, reconnect flag and disconnect reason text.
 */
namespace ObdaZo.Messages;

public record ConnectionStatus
{
    public bool ClientIsConnected { get; set; }
    public bool AttemptReconnect { get; set; }
    public string DisconnectReason { get; set; } = "";
}
