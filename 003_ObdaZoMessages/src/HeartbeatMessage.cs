/*
 * Carries no data; only the record's type sets it apart.
 */
namespace ObdaZo.Messages;

public record HeartbeatMessage
{
}
