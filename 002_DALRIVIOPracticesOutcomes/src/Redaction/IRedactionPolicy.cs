/*
 * Decides, for each error node, whether its message is withheld from API output.
 */
namespace DALRIVIO.Practices.Outcomes.Redaction;

public interface IRedactionPolicy
{
    bool ShouldRedact(ErrorDetail error);
}
