/*
 * Builds ErrorDetail values stamped with a system id fixed at construction, unlike the static
 * Errors factory, which reads ErrorIdConfig on every call; User, Api and Internal differ only in
 * the audience they set, and redaction later compares that audience.
 */
namespace DALRIVIO.Practices.Outcomes
{
    public class CustomErrors
    {
        private int systemId;

        public CustomErrors(int customSystemId)
        {
            systemId = customSystemId;
        }

        public ErrorDetail User( int errorId, string message, ErrorDetail cause = null )
        {
            return MakeError( MessageAudience.EndUser, errorId, message, cause );
        }
        public ErrorDetail Api( int errorId, string message, ErrorDetail cause = null )
        {
            return MakeError( MessageAudience.PublicApi, errorId, message, cause );
        }
        public ErrorDetail Internal( int errorId, string message, ErrorDetail cause = null )
        {
            return MakeError( MessageAudience.DALRIVIOInternal, errorId, message, cause );
        }

        /// <summary>
        /// The cause is linked as given, so chains are built innermost first.
        /// </summary>
        private ErrorDetail MakeError( MessageAudience audience, int errorId, string message, ErrorDetail cause )
        {
            return new ErrorDetail( message, systemId, errorId, audience, cause );
        }
    }
}
