/*
 * Minimal trip reference that carries only the trip's identifier, set at initialization.
 */
namespace ObdaZo.Messages;

public record TripSummary
{
    public Guid TripId { get; init; }
}
