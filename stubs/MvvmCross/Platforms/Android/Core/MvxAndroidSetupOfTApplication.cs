// Stand-in for MvvmCross (not served here): only the members this project calls.
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Core;

public abstract class MvxAndroidSetup<TApplication> : MvxAndroidSetup where TApplication : class, IMvxApplication, new()
{
    protected override IMvxApplication CreateApp()
    {
        return new TApplication();
    }
}
