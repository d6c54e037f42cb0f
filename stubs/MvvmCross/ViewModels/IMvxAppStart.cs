// Stand-in for MvvmCross (not served here): only the members this project calls.
namespace MvvmCross.ViewModels;

public interface IMvxAppStart
{
    /// <summary>Runs the application start-up and shows the first view model, once.</summary>
    Task StartAsync(object? hint = null);

    bool IsStarted { get; }
}
