/*
 * Wire-format shapes for an API error: ApiError pairs a recursive ApiErrorDetail chain with an
 * ApiErrorSummary of flattened text, and each ToString renders only its own part.
 */
namespace DALRIVIO.Practices.Outcomes;

public class ApiError
{
    public override string ToString()
    {
        return Summary.ToString();
    }
    public ApiErrorDetail Detail { get; set; }
    public ApiErrorSummary Summary { get; set; }
}
public class ApiErrorDetail
{
    public override string ToString()
    {
        // A null message, as left on redacted causes, prints as "(redacted)"; e.g. null, 7, 10
        // gives "(redacted) (7.10)", and each cause is appended after "; ".
        string message = Message ?? "(redacted)";
        message = $"{message} ({SystemId}.{ErrorId})";
        if ( Cause != null )
        {
            message = $"{message}; {Cause}";
        }

        return message;
    }
    public string Message { get; set; }
    public int SystemId { get; set; }
    public int ErrorId { get; set; }
    public int Audience { get; set; }
    public ApiErrorDetail Cause { get; set; }
}

public class ApiErrorSummary
{
    public override string ToString()
    {
        return FullMessage + " (" + FullDisplayCode + ")";
    }
    public string FullMessage { get; set; }
    public string DisplayCode { get; set; }
    public string FullDisplayCode { get; set; }
}
