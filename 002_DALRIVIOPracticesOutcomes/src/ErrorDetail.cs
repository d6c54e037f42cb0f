/*
 * Immutable error node with ids, audience and an optional cause; the computed properties walk the
 * cause chain to build combined codes and messages.
 */
namespace DALRIVIO.Practices.Outcomes;

public class ErrorDetail
{
    public string Message { get; }
    public int SystemId { get; }
    public int ErrorId { get; }
    public MessageAudience Audience { get; }

    public ErrorDetail Cause { get; }
    public string DisplayCode => $"{SystemId}.{ErrorId}";
    /// <summary>
    /// E.g. 7.10 with cause 235.3 gives "7.10;235.3".
    /// </summary>
    public string FullDisplayCode => Cause == null ? DisplayCode : DisplayCode + ";" + Cause.FullDisplayCode;
    /// <summary>
    /// The walk stops at a cause whose Message is null, so "Bad" over a null-message cause yields
    /// just "Bad".
    /// </summary>
    public string FullErrorMessage => Cause?.Message == null ? Message : Message + "; " + Cause.FullErrorMessage;

    internal ErrorDetail(string message, int systemId, int errorId, MessageAudience audience, ErrorDetail cause)
    {
        SystemId = systemId;
        Message  = message;
        ErrorId  = errorId;
        Audience = audience;
        Cause    = cause;
    }

    public override string ToString()
    {
        return FullErrorMessage + " (" + FullDisplayCode + ")";
    }
}
