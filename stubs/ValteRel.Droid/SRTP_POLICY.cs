// Stand-in for the ValteRel.Droid VoIP SDK (not served here): only the members this project calls.
namespace ValteRel;

public enum SRTP_POLICY
{
    SRTP_POLICY_NONE,
    SRTP_POLICY_FORCE
}
