// Stand-in for the ValteRel.Droid VoIP SDK (not served here): only the members this project calls.
namespace ValteRel;

public enum TRANSPORT_TYPE
{
    UDP,
    TLS,
    TCP
}
