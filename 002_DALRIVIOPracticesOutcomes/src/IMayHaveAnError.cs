/*
 * Contract for results that expose an optional error.
 */
namespace DALRIVIO.Practices.Outcomes;

public interface IMayHaveAnError
{
    ErrorDetail Error { get; }
}
