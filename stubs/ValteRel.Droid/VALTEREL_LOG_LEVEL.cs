// Stand-in for the ValteRel.Droid VoIP SDK (not served here): only the members this project calls.
namespace ValteRel;

public enum VALTEREL_LOG_LEVEL
{
    VALTEREL_LOG_NONE = -1,
    VALTEREL_LOG_LOCAL,
    VALTEREL_LOG_WARNING,
    VALTEREL_LOG_DEBUG,
    VALTEREL_LOG_NETWORK
}
