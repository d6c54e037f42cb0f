// Stand-in for MvvmCross (not served here): only the members this project calls.
using System.Diagnostics;
using Android.OS;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Views;

/// <summary>
/// The launcher activity: shows its layout and, once resumed, makes sure the setup has run and
/// starts the application (IMvxAppStart) if it has not started yet.
/// </summary>
public abstract class MvxStartActivity : MvxActivity
{
    private readonly int _ResourceId;

    protected MvxStartActivity(int resourceId)
    {
        _ResourceId = resourceId;
    }

    protected override void OnCreate(Bundle? savedInstanceState)
    {
        base.OnCreate(savedInstanceState);
        SetContentView(_ResourceId);
    }

    protected override void OnResume()
    {
        base.OnResume();
        _ = RunAppStartAsync();
    }

    private async Task RunAppStartAsync()
    {
        try
        {
            MvxAndroidSetupSingleton.EnsureSingletonAvailable(Application!).EnsureInitialized();

            if (Mvx.IoCProvider?.TryResolve<IMvxAppStart>(out var startup) == true && !startup.IsStarted)
            {
                await startup.StartAsync();
            }
        }
        catch (Exception ex)
        {
            Trace.TraceError($"App start failed: {ex}");
        }
    }
}
