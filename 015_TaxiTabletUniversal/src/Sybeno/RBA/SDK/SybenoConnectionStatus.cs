/*
 * Three link states, telling a connected device apart from a ready one.
 */
namespace Sybeno.RBA.SDK
{
    public enum SybenoConnectionStatus
    {
        DISCONNECTED,
        CONNECTED,
        CONNECTED_NOT_READY

    }
}
