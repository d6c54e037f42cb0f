/*
 * Outcome of an app update: Success 0, Failed 1, Available 2.
 */
namespace QuasaTo.Framework.Enums
{
    public enum AppUpdateResult
    {
        Success,
        Failed,
        Available
    }
}
