// Stand-in for MvvmCross (not served here): only the members this project calls.
using System.Windows.Input;

namespace MvvmCross.Commands;

/// <summary>Runs the action when executed, if the canExecute function (when given) allows it.</summary>
public class MvxCommand : MvxCommandBase, ICommand
{
    private readonly Action _Execute;
    private readonly Func<bool>? _CanExecute;

    public MvxCommand(Action execute, Func<bool>? canExecute = null)
    {
        _Execute = execute;
        _CanExecute = canExecute;
    }

    public bool CanExecute(object? parameter)
    {
        return _CanExecute?.Invoke() ?? true;
    }

    public void Execute(object? parameter)
    {
        if (CanExecute(parameter))
            _Execute();
    }
}
