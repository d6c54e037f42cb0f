/*
 * Serialisable success flag and error, plus a value for typed results.
 */
namespace DALRIVIO.Practices.Outcomes;

public class ApiOutcome
{
    public bool IsSuccess { get; set; }
    public ApiError Error { get; set; }
}

public class ApiResult<T> : ApiOutcome
{
    public T Value { get; set; }
}
