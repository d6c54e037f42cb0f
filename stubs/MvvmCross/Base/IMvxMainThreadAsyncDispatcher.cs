// Stand-in for MvvmCross (not served here): only the members this project calls.
namespace MvvmCross.Base;

public interface IMvxMainThreadAsyncDispatcher
{
    Task ExecuteOnMainThreadAsync(Action action, bool maskExceptions = true);

    Task ExecuteOnMainThreadAsync(Func<Task> action, bool maskExceptions = true);
}
