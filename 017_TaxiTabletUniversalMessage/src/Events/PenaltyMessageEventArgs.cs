/*
 * Sealed event record carrying a Penalty enum value, with any optional payload passed on to the
 * base record.
 */
using TaxiTabletUniversal.Message.Enums;

namespace TaxiTabletUniversal.Message.Events;

public sealed record PenaltyMessageEventArgs : BaseMessageEventArgs
{
    public PenaltyMessageEventArgs(Penalty message, object? data = null) : base(data)
    {
        Message = message;
    }

    public Penalty Message { get; private init; }
}
