/*
 * Policy that leaves every message visible in API output.
 */
namespace DALRIVIO.Practices.Outcomes.Redaction;

public class NeverRedact : IRedactionPolicy
{
    public bool ShouldRedact( ErrorDetail error ) => false;
}
