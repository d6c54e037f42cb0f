/*
 * Extension methods that convert service outcomes to API form using the global
 * ErrorIdConfig.RedactionPolicy, read on each call.
 */
using DALRIVIO.Practices.Outcomes.Redaction;

namespace DALRIVIO.Practices.Outcomes;

public static class TranslateToApi
{
    public static ApiOutcome ToApi( this ServiceOutcome outcome )
    {
        return new ApiOutcome() { IsSuccess = outcome, Error = ErrorToApi.Convert( outcome.Error, ErrorIdConfig.RedactionPolicy ) };
    }

    public static ApiResult<T> ToApi<T>( this ServiceResult<T> result )
    {
        // Value is copied even on failure, where it holds default(T).
        return new ApiResult<T>() { IsSuccess = result, Value = result.Value, Error = ErrorToApi.Convert( result.Error, ErrorIdConfig.RedactionPolicy ) };
    }
}
