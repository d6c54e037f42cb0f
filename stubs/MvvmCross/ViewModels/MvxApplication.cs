// Stand-in for MvvmCross (not served here): only the members this project calls.
using MvvmCross.IoC;

namespace MvvmCross.ViewModels;

public class MvxApplication : IMvxApplication
{
    public virtual void Initialize()
    {
    }

    /// <summary>The creatable types of the application's own assembly (the one declaring the subclass).</summary>
    protected IEnumerable<Type> CreatableTypes()
    {
        return GetType().Assembly.CreatableTypes();
    }

    /// <summary>Registers TMvxAppStart as the IMvxAppStart, built (with its dependencies) on first resolve.</summary>
    protected void RegisterCustomAppStart<TMvxAppStart>() where TMvxAppStart : class, IMvxAppStart
    {
        var provider = Mvx.IoCProvider ?? throw new InvalidOperationException("MvxIoCProvider is not initialized");
        provider.LazyConstructAndRegisterSingleton<IMvxAppStart, TMvxAppStart>();
    }
}
