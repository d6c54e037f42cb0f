/*
 * Rebuilds service-side outcomes from API responses. A success returns the value or plain success,
 * and a failure rebuilds the ErrorDetail chain. Malformed input (a null outcome, error or detail)
 * becomes a two-level restoration error instead of an exception.
 */
using DALRIVIO.Practices.Internal;

namespace DALRIVIO.Practices.Outcomes;

public static class TranslateToService
{
    public static ServiceOutcome ToService(this ApiOutcome outcome)
    {
        if (outcome == null)
        {
            return RestorationError(PracticesErrorIds.Outcomes.ApiOutcomeNull, "The ApiOutcome object returned from the API was null.");
        }
        // On success any Error sent along is ignored.
        if (outcome.IsSuccess)
        {
            return ServiceOutcome.Success();
        }
        return FromApiError(outcome.Error);
    }

    public static ServiceResult<T> ToService<T>(this ApiResult<T> result)
    {
        if (result == null)
        {
            return RestorationError(PracticesErrorIds.Outcomes.ApiResultNull, "The ApiResult object returned from the API was null.");
        }

        if (result.IsSuccess)
        {
            // The value here and the error below convert through ServiceResult's implicit
            // operators.
            return result.Value;
        }

        return FromApiError( result.Error  );
    }

    private static ErrorDetail FromApiError( ApiError error )
    {
        if ( error == null )
        {
            return RestorationError( PracticesErrorIds.Outcomes.ApiErrorNull,
                                     "The operation failed (IsSuccess == false) but the ApiError object was null" );
        }

        var inner = error.Detail;
        if ( inner == null )
        {
            return RestorationError( PracticesErrorIds.Outcomes.DetailNull,
                                     "The operation failed (IsSuccess == false) but the ApiErrorDetail object is null" );
        }

        return FromApiErrorDetail( inner, true );
    }

    private static ErrorDetail FromApiErrorDetail( ApiErrorDetail detail, bool isTopLevel )
    {
        ErrorDetail cause = null;
        if ( detail.Cause != null )
        {
            cause = FromApiErrorDetail( detail.Cause, false );
        }

        var message = detail.Message;
        // Only the top level gets a placeholder; null cause messages stay null, which is how
        // redacted causes arrive.
        if ( message == null && isTopLevel )
        {
            message = "(The error message is missing)";
        }

        // The int audience is cast back to the enum as sent.
        var result = new ErrorDetail( message, detail.SystemId, detail.ErrorId, (MessageAudience) detail.Audience, cause );

        return result;
    }

    /// <summary>
    /// Wraps a specific cause under the generic InvalidApiError; e.g. a null ApiOutcome gives
    /// FullDisplayCode "235.1;235.4". Both levels are internal, so under the default EndUser
    /// audience both would be redacted on conversion back to API form.
    /// </summary>
    private static ErrorDetail RestorationError( int errorId, string message )
    {
        var inner = new ErrorDetail(message, PracticesErrorIds.SystemId, errorId, MessageAudience.DALRIVIOInternal, null);

        var er = new ErrorDetail( "(An improperly formatted error was received. The actual details are not known.)",
                                  PracticesErrorIds.SystemId,
                                  PracticesErrorIds.Outcomes.InvalidApiError,
                                  MessageAudience.DALRIVIOInternal,
                                  inner);
        return er;
    }
}
