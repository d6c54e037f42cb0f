// Stand-in for MvvmCross (not served here): only the members this project calls.
using System.Windows.Input;

namespace MvvmCross.Commands;

/// <summary>Runs the action with the parameter (cast to T) when executed, if canExecute allows it.</summary>
public class MvxCommand<T> : MvxCommandBase, ICommand
{
    private readonly Action<T> _Execute;
    private readonly Func<T, bool>? _CanExecute;

    public MvxCommand(Action<T> execute, Func<T, bool>? canExecute = null)
    {
        _Execute = execute;
        _CanExecute = canExecute;
    }

    public bool CanExecute(object? parameter)
    {
        return _CanExecute?.Invoke((T)parameter!) ?? true;
    }

    public void Execute(object? parameter)
    {
        if (CanExecute(parameter))
            _Execute((T)parameter!);
    }
}
