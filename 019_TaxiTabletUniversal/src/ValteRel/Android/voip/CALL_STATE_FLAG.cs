/*
 * Call state values for VoIP; INCOMING starts at 1, so ANSWERED is 6.
 */
namespace ValteRel.Android.voip
{
    public enum CALL_STATE_FLAG
    {
        INCOMING = 1,
        TRYING,
        CONNECTED,
        FAILED,
        CLOSED,
        ANSWERED
    }
}
