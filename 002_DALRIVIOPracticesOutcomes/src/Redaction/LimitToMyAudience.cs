/*
 * With the default EndUser audience, PublicApi and DALRIVIOInternal errors are redacted.
 */
namespace DALRIVIO.Practices.Outcomes.Redaction;

public class LimitToMyAudience : IRedactionPolicy
{
    public bool ShouldRedact( ErrorDetail error ) => error.Audience > ErrorIdConfig.MyApiAudience;
}
