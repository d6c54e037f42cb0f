/*
 * Numeric order matters: LimitToMyAudience redacts any audience above the configured one.
 */
namespace DALRIVIO.Practices.Outcomes;

public enum MessageAudience
{
    EndUser     = 1,
    PublicApi   = 2,
    DALRIVIOInternal = 3,
}
