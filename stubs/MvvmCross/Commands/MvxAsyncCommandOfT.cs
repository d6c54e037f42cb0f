// Stand-in for MvvmCross (not served here): only the members this project calls.
using System.Windows.Input;

namespace MvvmCross.Commands;

/// <summary>As MvxAsyncCommand, passing the parameter (cast to T) to the task.</summary>
public class MvxAsyncCommand<T> : MvxCommandBase, ICommand
{
    private readonly Func<T, Task> _Execute;
    private readonly Func<T, bool>? _CanExecute;
    private readonly bool _AllowConcurrentExecutions;
    private int _RunningCount;

    public MvxAsyncCommand(Func<T, Task> execute, Func<T, bool>? canExecute = null, bool allowConcurrentExecutions = false)
    {
        _Execute = execute;
        _CanExecute = canExecute;
        _AllowConcurrentExecutions = allowConcurrentExecutions;
    }

    public bool CanExecute(object? parameter)
    {
        return (_AllowConcurrentExecutions || _RunningCount == 0) && (_CanExecute?.Invoke((T)parameter!) ?? true);
    }

    public void Execute(object? parameter)
    {
        _ = ExecuteAsync((T)parameter!);
    }

    public async Task ExecuteAsync(T parameter)
    {
        if (!CanExecute(parameter))
            return;

        Interlocked.Increment(ref _RunningCount);
        RaiseCanExecuteChanged();
        try
        {
            await _Execute(parameter);
        }
        finally
        {
            Interlocked.Decrement(ref _RunningCount);
            RaiseCanExecuteChanged();
        }
    }
}
