// Stand-in for MvvmCross (not served here): only the members this project calls.
using MvvmCross.Navigation;

namespace MvvmCross.ViewModels;

public abstract class MvxAppStart : IMvxAppStart
{
    private int _StartHasCommenced;

    protected MvxAppStart(IMvxApplication application, IMvxNavigationService navigationService)
    {
        Application = application;
        NavigationService = navigationService;
    }

    protected IMvxApplication Application { get; }

    protected IMvxNavigationService NavigationService { get; }

    public bool IsStarted => _StartHasCommenced != 0;

    /// <summary>Only the first call starts; later calls return at once.</summary>
    public async Task StartAsync(object? hint = null)
    {
        if (Interlocked.CompareExchange(ref _StartHasCommenced, 1, 0) == 1)
            return;

        var applicationHint = await ApplicationStartup(hint);
        await NavigateToFirstViewModel(applicationHint ?? hint);
    }

    /// <summary>Work to do before the first navigation; returns the hint to navigate with.</summary>
    protected virtual Task<object?> ApplicationStartup(object? hint = null)
    {
        return Task.FromResult(hint);
    }

    protected abstract Task NavigateToFirstViewModel(object? hint = null);
}
