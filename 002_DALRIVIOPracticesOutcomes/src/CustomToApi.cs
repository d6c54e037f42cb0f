/*
 * Instance form of TranslateToApi, with the redaction policy injected at construction instead of
 * read from ErrorIdConfig.
 */
using DALRIVIO.Practices.Outcomes.Redaction;

namespace DALRIVIO.Practices.Outcomes;

public class CustomToApi
{
    private readonly IRedactionPolicy redactionPolicy;

    public CustomToApi(IRedactionPolicy redactionPolicy )
    {
        this.redactionPolicy = redactionPolicy;
    }

    public ApiOutcome ToApi( ServiceOutcome outcome )
    {
        // IsSuccess comes from the outcome's implicit bool conversion; a null Error converts to a
        // null ApiError.
        return new ApiOutcome() { IsSuccess = outcome, Error = ErrorToApi.Convert( outcome.Error, redactionPolicy ) };
    }

    public ApiResult<T> ToApi<T>( ServiceResult<T> result )
    {
        return new ApiResult<T>() { IsSuccess = result, Value = result.Value, Error = ErrorToApi.Convert( result.Error, redactionPolicy ) };
    }
}
