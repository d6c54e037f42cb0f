/*
 * Sealed event record for system messages; the enum is written as Enums.System so it cannot clash
 * with the System namespace.
 */
namespace TaxiTabletUniversal.Message.Events;

public sealed record SystemMessageEventArgs : BaseMessageEventArgs
{
    public SystemMessageEventArgs(Enums.System message, object? data = null) : base(data)
    {
        Message = message;
    }

    public Enums.System Message { get; private init; }
}
