// Stand-in for MvvmCross (not served here): only the members this project calls.
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace MvvmCross.ViewModels;

/// <summary>
/// INotifyPropertyChanged base. Events are raised on the caller's thread; the returned tasks are
/// complete when the handlers have run.
/// </summary>
public abstract class MvxNotifyPropertyChanged : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler? PropertyChanged;

    /// <summary>Raises for the property named by the expression, e.g. () => Name.</summary>
    public Task RaisePropertyChanged<T>(Expression<Func<T>> property)
    {
        return RaisePropertyChanged(GetPropertyName(property));
    }

    public virtual Task RaisePropertyChanged([CallerMemberName] string whichProperty = "")
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(whichProperty));
        return Task.CompletedTask;
    }

    /// <summary>An empty property name tells listeners that every property may have changed.</summary>
    public virtual Task RaiseAllPropertiesChanged()
    {
        return RaisePropertyChanged(string.Empty);
    }

    /// <summary>Stores the value and raises the change; returns false, raising nothing, when it is equal.</summary>
    protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = "")
    {
        if (EqualityComparer<T>.Default.Equals(storage, value))
            return false;

        storage = value;
        RaisePropertyChanged(propertyName);
        return true;
    }

    /// <summary>The caller's thread stands for the main thread: the action runs at once.</summary>
    protected void InvokeOnMainThread(Action action) => action();

    private static string GetPropertyName<T>(Expression<Func<T>> property)
    {
        var body = property.Body is UnaryExpression unary ? unary.Operand : property.Body;
        return body is MemberExpression member
            ? member.Member.Name
            : throw new ArgumentException("The expression must name a property, e.g. () => Name", nameof(property));
    }
}
