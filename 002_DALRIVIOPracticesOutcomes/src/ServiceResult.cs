/*
 * Holds either a value or an error; implicit conversions let methods return a bare T or an
 * ErrorDetail, and the bool conversion reports success as Error being null.
 */
namespace DALRIVIO.Practices.Outcomes
{
    public class ServiceResult<T> : IMayHaveAnError
    {
        public ErrorDetail Error { get; }
        public T Value { get; }

        public ServiceResult( ErrorDetail error )
        {
            // Value stays default(T) on this path, and passing a null error yields a success.
            Error = error;
        }

        public ServiceResult( T value )
        {
            Value = value;
        }

        public static implicit operator ServiceResult<T>( T value )
        {
            return new ServiceResult<T>( value );
        }

        public static implicit operator ServiceResult<T>( ErrorDetail failure )
        {
            return new ServiceResult<T>( failure );
        }

        public static implicit operator bool( ServiceResult<T> result )
        {
            return result.Error == null;
        }

        public override string ToString()
        {
            return Error == null ? "Success" : Error.ToString();
        }
    }
}
