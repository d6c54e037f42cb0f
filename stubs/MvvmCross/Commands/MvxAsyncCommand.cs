// Stand-in for MvvmCross (not served here): only the members this project calls.
using System.Windows.Input;

namespace MvvmCross.Commands;

/// <summary>
/// Starts the task when executed, if canExecute allows it. While one run is going on the command
/// cannot execute again, unless allowConcurrentExecutions is set.
/// </summary>
public class MvxAsyncCommand : MvxCommandBase, ICommand
{
    private readonly Func<Task> _Execute;
    private readonly Func<bool>? _CanExecute;
    private readonly bool _AllowConcurrentExecutions;
    private int _RunningCount;

    public MvxAsyncCommand(Func<Task> execute, Func<bool>? canExecute = null, bool allowConcurrentExecutions = false)
    {
        _Execute = execute;
        _CanExecute = canExecute;
        _AllowConcurrentExecutions = allowConcurrentExecutions;
    }

    public bool CanExecute(object? parameter)
    {
        return (_AllowConcurrentExecutions || _RunningCount == 0) && (_CanExecute?.Invoke() ?? true);
    }

    public void Execute(object? parameter)
    {
        _ = ExecuteAsync(parameter);
    }

    public async Task ExecuteAsync(object? parameter = null)
    {
        if (!CanExecute(parameter))
            return;

        Interlocked.Increment(ref _RunningCount);
        RaiseCanExecuteChanged();
        try
        {
            await _Execute();
        }
        finally
        {
            Interlocked.Decrement(ref _RunningCount);
            RaiseCanExecuteChanged();
        }
    }
}
