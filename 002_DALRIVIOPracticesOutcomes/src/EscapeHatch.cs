/*
 * Creates a successful ServiceResult holding null; typing the value as T selects the value
 * constructor.
 */
namespace DALRIVIO.Practices.Outcomes;

public static class EscapeHatch
{
    public static ServiceResult<T> NullSuccessResultOfInterface<T>()
        where T : class
    {
        return new ServiceResult<T>( default(T) );
    }
}
