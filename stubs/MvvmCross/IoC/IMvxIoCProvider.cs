// Stand-in for MvvmCross (not served here): only the members this project calls.
using System.Diagnostics.CodeAnalysis;

namespace MvvmCross.IoC;

public interface IMvxIoCProvider
{
    bool CanResolve<T>() where T : class;
    bool CanResolve(Type type);
    T Resolve<T>() where T : class;
    object Resolve(Type type);
    bool TryResolve<T>([MaybeNullWhen(false)] out T resolved) where T : class;
    bool TryResolve(Type type, [MaybeNullWhen(false)] out object resolved);
    /// <summary>Each resolve returns this one instance.</summary>
    void RegisterSingleton<TInterface>(TInterface theObject) where TInterface : class;
    /// <summary>The factory runs once, on the first resolve; later resolves return its result.</summary>
    void RegisterSingleton<TInterface>(Func<TInterface> theConstructor) where TInterface : class;
    void RegisterSingleton(Type tInterface, Func<object> theConstructor);
    /// <summary>The factory runs on every resolve.</summary>
    void RegisterType<TInterface>(Func<TInterface> constructor) where TInterface : class;
    /// <summary>Builds a new instance, filling constructor parameters from the registrations.</summary>
    T IoCConstruct<T>() where T : class;
    object IoCConstruct(Type type);
    /// <summary>Registers TInterface as a singleton of TType, built on first resolve.</summary>
    void LazyConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface;
}
