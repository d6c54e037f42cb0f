/*
 * Sealed event record pairing a SamsungKnox enum value with an optional payload stored by the base
 * record; neither changes after construction.
 */
using TaxiTabletUniversal.Message.Enums;

namespace TaxiTabletUniversal.Message.Events;

public sealed record SamsungKnoxMessageEventArgs : BaseMessageEventArgs
{
    public SamsungKnoxMessageEventArgs(SamsungKnox message, object? data = null) : base(data)
    {
        Message = message;
    }

    public SamsungKnox Message { get; private init; }
}
