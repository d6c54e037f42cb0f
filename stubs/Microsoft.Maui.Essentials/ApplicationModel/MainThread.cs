// Stand-in for Microsoft.Maui.Essentials (not served here): only the members this project calls.
namespace Microsoft.Maui.ApplicationModel;

/// <summary>
/// The main thread is the caller's thread: the work runs at once.
/// </summary>
public static class MainThread
{
    public static Task InvokeOnMainThreadAsync(Action action)
    {
        try
        {
            action();
            return Task.CompletedTask;
        }
        catch (Exception ex)
        {
            return Task.FromException(ex);
        }
    }

    public static void BeginInvokeOnMainThread(Action action) => action();
}
