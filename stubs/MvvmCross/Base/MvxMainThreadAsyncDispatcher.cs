// Stand-in for MvvmCross (not served here): only the members this project calls.
using System.Diagnostics;

namespace MvvmCross.Base;

/// <summary>
/// There is no separate UI thread here: the caller's thread is the main thread, so the work runs
/// on it directly. With maskExceptions a failure is traced instead of thrown.
/// </summary>
public class MvxMainThreadAsyncDispatcher : IMvxMainThreadAsyncDispatcher
{
    public Task ExecuteOnMainThreadAsync(Action action, bool maskExceptions = true)
    {
        return ExecuteOnMainThreadAsync(() =>
        {
            action();
            return Task.CompletedTask;
        }, maskExceptions);
    }

    public async Task ExecuteOnMainThreadAsync(Func<Task> action, bool maskExceptions = true)
    {
        try
        {
            var task = action();
            if (task is not null)
                await task;
        }
        catch (Exception ex) when (maskExceptions)
        {
            Trace.TraceError($"Exception masked on main thread: {ex}");
        }
    }
}
