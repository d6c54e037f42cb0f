/*
 * Abstract base for message event records, holding an optional untyped payload that defaults to
 * null.
 */
namespace TaxiTabletUniversal.Message.Events;

public abstract record BaseMessageEventArgs
{
    public BaseMessageEventArgs(object? data = null)
    {
        Data = data;
    }

    public object? Data { get; private init; }
}
