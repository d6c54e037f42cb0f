/*
 * Three choices for the step after a load: reboot automatically, manually, or continue.
 */
namespace Sybeno.RBA.SDK.TAG
{
    public enum PostLoadAction
    {
        AutoReboot,

        ManualReboot,

        NextAction
    }
}
