// Stand-in for MvvmCross (not served here): only the members this project calls.
using Android.Content;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Core;
using MvvmCross.IoC;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Presenters;
using MvvmCross.UI;

namespace MvvmCross.Platforms.Android.Core;

/// <summary>The Android setup: adds the view presenter (views from the setup's assembly) and the native colour.</summary>
public abstract class MvxAndroidSetup : MvxSetup
{
    public Context? ApplicationContext { get; private set; }

    public void PlatformInitialize(Context? applicationContext)
    {
        ApplicationContext = applicationContext;
    }

    protected override void InitializePlatformServices(IMvxIoCProvider provider)
    {
        provider.RegisterSingleton<IMvxViewPresenter>(new MvxAndroidViewPresenter(new[] { GetType().Assembly }));
        provider.RegisterSingleton<IMvxNativeColor>(new MvxAndroidColor());
    }

    /// <summary>Where a setup registers custom target bindings; no binding engine reads them here.</summary>
    protected virtual void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
    {
    }
}
