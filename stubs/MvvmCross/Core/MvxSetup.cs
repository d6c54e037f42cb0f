// Stand-in for MvvmCross (not served here): only the members this project calls.
using MvvmCross.Base;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace MvvmCross.Core;

/// <summary>
/// The platform-independent start: the IoC provider, the main-thread dispatcher, the view model
/// loader and navigation, then the application, whose Initialize registers its services and app
/// start. Platform setups add their services (presenter, plug-ins) in InitializePlatformServices.
/// </summary>
public abstract class MvxSetup
{
    private readonly object _InitializeLock = new();

    public bool IsInitialized { get; private set; }

    public void Initialize()
    {
        lock (_InitializeLock)
        {
            if (IsInitialized)
                return;

            var provider = MvxIoCProvider.Initialize();
            provider.RegisterSingleton<IMvxMainThreadAsyncDispatcher>(new MvxMainThreadAsyncDispatcher());
            provider.RegisterSingleton<IMvxViewModelLoader>(new MvxViewModelLoader(provider));
            provider.RegisterSingleton<IMvxNavigationService>(new MvxNavigationService(provider.Resolve<IMvxViewModelLoader>()));
            InitializePlatformServices(provider);

            var app = CreateApp();
            provider.RegisterSingleton(app);
            app.Initialize();
            IsInitialized = true;
        }
    }

    protected virtual void InitializePlatformServices(IMvxIoCProvider provider)
    {
    }

    protected abstract IMvxApplication CreateApp();
}
