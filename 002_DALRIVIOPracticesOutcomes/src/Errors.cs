/*
 * Static factory for ErrorDetail values tagged with ErrorIdConfig.MySystemId; the three public
 * methods differ only in the audience, which redaction policies compare against the configured API
 * audience.
 */
namespace DALRIVIO.Practices.Outcomes
{
    public static class Errors
    {
        public static ErrorDetail User(int errorId, string message, ErrorDetail cause = null)
        {
            return MakeError(MessageAudience.EndUser, errorId, message, cause);
        }

        public static ErrorDetail Api(int errorId, string message, ErrorDetail cause = null)
        {
            return MakeError(MessageAudience.PublicApi, errorId, message, cause);
        }

        public static ErrorDetail Internal(int errorId, string message, ErrorDetail cause = null)
        {
            return MakeError(MessageAudience.DALRIVIOInternal, errorId, message, cause);
        }

        private static ErrorDetail MakeError(MessageAudience audience, int errorId, string message, ErrorDetail cause)
        {
            // The system id is read at call time, so set ErrorIdConfig.MySystemId before creating
            // errors.
            return new ErrorDetail(message, ErrorIdConfig.MySystemId, errorId, audience, cause);
        }
    }
}
