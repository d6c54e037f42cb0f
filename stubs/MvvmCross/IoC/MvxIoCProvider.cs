// Stand-in for MvvmCross (not served here): only the members this project calls.
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace MvvmCross.IoC;

/// <summary>
/// A small IoC container: each service type maps to a function that gives the instance to hand
/// out (the same object for singletons, a new one for types registered by factory).
/// </summary>
public class MvxIoCProvider : IMvxIoCProvider
{
    private readonly Dictionary<Type, Func<object>> _Resolvers = new();
    private readonly object _Lock = new();

    public static IMvxIoCProvider? Instance { get; private set; }

    /// <summary>Creates the application's provider once; later calls return the same one.</summary>
    public static IMvxIoCProvider Initialize()
    {
        return Instance ??= new MvxIoCProvider();
    }

    public bool CanResolve<T>() where T : class => CanResolve(typeof(T));

    public bool CanResolve(Type type)
    {
        lock (_Lock)
        {
            return _Resolvers.ContainsKey(type);
        }
    }

    public T Resolve<T>() where T : class => (T)Resolve(typeof(T));

    public object Resolve(Type type)
    {
        if (!TryResolve(type, out var resolved))
        {
            throw new InvalidOperationException($"Failed to resolve type {type.FullName}");
        }
        return resolved;
    }

    public bool TryResolve<T>([MaybeNullWhen(false)] out T resolved) where T : class
    {
        if (TryResolve(typeof(T), out var value))
        {
            resolved = (T)value;
            return true;
        }
        resolved = null;
        return false;
    }

    public bool TryResolve(Type type, [MaybeNullWhen(false)] out object resolved)
    {
        Func<object>? resolver;
        lock (_Lock)
        {
            _Resolvers.TryGetValue(type, out resolver);
        }
        resolved = resolver?.Invoke();
        return resolved != null;
    }

    public void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class
    {
        Register(typeof(TInterface), () => theObject);
    }

    public void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class
    {
        RegisterSingleton(typeof(TInterface), theConstructor);
    }

    public void RegisterSingleton(Type tInterface, Func<object> theConstructor)
    {
        // Built under a lock so it runs once; a factory that throws is tried again on the next
        // resolve.
        object? instance = null;
        var instanceLock = new object();
        Register(tInterface, () =>
        {
            lock (instanceLock)
            {
                return instance ??= theConstructor();
            }
        });
    }

    public void RegisterType<TInterface>(Func<TInterface> constructor) where TInterface : class
    {
        Register(typeof(TInterface), constructor);
    }

    public void LazyConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface
    {
        RegisterSingleton(typeof(TInterface), () => IoCConstruct(typeof(TType)));
    }

    public T IoCConstruct<T>() where T : class => (T)IoCConstruct(typeof(T));

    /// <summary>
    /// Uses the public constructor with the most parameters whose parameter types can all be
    /// resolved (a parameter with a default value may be left out).
    /// </summary>
    public object IoCConstruct(Type type)
    {
        var constructors = type.GetConstructors(BindingFlags.Public | BindingFlags.Instance)
            .OrderByDescending(c => c.GetParameters().Length);

        foreach (var constructor in constructors)
        {
            var parameters = constructor.GetParameters();
            var arguments = new object?[parameters.Length];
            var isResolvable = true;

            for (var i = 0; i < parameters.Length && isResolvable; i++)
            {
                if (TryResolve(parameters[i].ParameterType, out var argument))
                    arguments[i] = argument;
                else if (parameters[i].HasDefaultValue)
                    arguments[i] = parameters[i].DefaultValue;
                else
                    isResolvable = false;
            }

            if (isResolvable)
            {
                try
                {
                    return constructor.Invoke(arguments);
                }
                catch (TargetInvocationException ex) when (ex.InnerException is not null)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Throw(ex.InnerException);
                }
            }
        }

        throw new InvalidOperationException($"Failed to construct {type.FullName}: no public constructor whose parameters can all be resolved");
    }

    private void Register(Type type, Func<object> resolver)
    {
        lock (_Lock)
        {
            _Resolvers[type] = resolver;
        }
    }
}
