// Stand-in for MvvmCross (not served here): only the members this project calls.
namespace MvvmCross.Commands;

/// <summary>Holds CanExecuteChanged; raised on the caller's thread.</summary>
public abstract class MvxCommandBase
{
    public event EventHandler? CanExecuteChanged;

    public void RaiseCanExecuteChanged()
    {
        CanExecuteChanged?.Invoke(this, EventArgs.Empty);
    }
}
