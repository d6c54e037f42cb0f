/*
 * Provides the shared base for MvvmCross activities whose view model is a container view model.
 * OnCreate sets up the window, keeps a typed reference to the view model and inflates the layout
 * named by the subclass. If the view model is missing, OnCreate restarts the whole app instead of
 * running without one. RestartApp first records the restart through Utils so the next launch can
 * report it, then relaunches and ends the process. ConfigureFirebaseCrashlytics tags crash reports
 * with device and vehicle details once per activity instance.
 */
using Android.App;
using Android.Media;
using Android.OS;
using Android.Views;
using Firebase.Crashlytics;
using MvvmCross.Platforms.Android.Views;
using System;
using System.Globalization;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Plugins;
using Application = Android.App.Application;

namespace TaxiTabletUniversal.Droid;

public abstract class BaseActivity<TViewModel> : MvxActivity<TViewModel> where TViewModel : BaseContainerViewModel
{
    protected const string EventName = "AndroidActivity";
    /// <summary>
    /// Typed copy of ViewModel, normally set in OnCreate and, failing that, in OnAttachedToWindow.
    /// </summary>
    protected BaseContainerViewModel _ContainerViewModel;

    protected abstract int ActivityLayoutId { get; }

    protected override void OnCreate(Bundle bundle)
    {
        try
        {
            base.OnCreate(bundle);
            // Without a view model the layout's bindings have nothing to bind to, so the process
            // is restarted and nothing else in OnCreate runs.
            if (ViewModel == null)
            {
                RestartApp("ViewModel is null");
                return;
            }
            RequestWindowFeature(WindowFeatures.NoTitle);
            VolumeControlStream = Stream.Music;
            if (_ContainerViewModel == null && ViewModel != null)
                _ContainerViewModel = (BaseContainerViewModel)ViewModel;
            SetContentView(ActivityLayoutId);
        }
        catch (InvalidCastException)
        {
            // A failed cast also leads to a restart rather than a half-built activity.
            RestartApp("Invalid cast exception");
        }
    }
    public override void OnAttachedToWindow()
    {
        base.OnAttachedToWindow();
        // Fallback for when OnCreate did not set the reference; the warning makes that case show
        // up in the logs.
        if (_ContainerViewModel == null && ViewModel != null)
        {
            _ContainerViewModel = (BaseContainerViewModel)ViewModel;
            Logger.LogWarning(EventName,
                $"ContainerViewModel ({_ContainerViewModel.GetType().Name}) was initialized in BaseActivityView.{nameof(OnAttachedToWindow)}() rather than OnCreate(Bundle bundle)!");
        }
    }
    public override void OnBackPressed()
    {
        // The back button does nothing unless page navigation allows it; it never falls through to
        // the default Android behaviour.
        if (AppState.PageNav.IsBackButtonEnabled)
            AppState.PageNav.TryGoBackAsync();
    }
    protected void NavigateViewModel_PageDisposed(object sender, EventArgs e)
    {
        Finish();
    }
    /// <summary>
    /// Order matters: the restart is recorded and the new launch intent is started before this
    /// process is killed. If there is no package name, the method returns and nothing is restarted.
    /// </summary>
    protected void RestartApp(string reason)
    {
        var context = this;
        var pm = context.PackageManager;
        var packageName = context.PackageName;

        if (string.IsNullOrEmpty(packageName))
            return;

        Utils.RecordAppRestarted(GetType().Name, reason);
        var restartIntent = pm?.GetLaunchIntentForPackage(packageName);
        if (restartIntent != null)
        {
            // NewTask is needed to start from this context, and ClearTop drops any stacked
            // activities of the old task.
            restartIntent.AddFlags(Android.Content.ActivityFlags.NewTask | Android.Content.ActivityFlags.ClearTop);
            context.StartActivity(restartIntent);
        }

        FinishAffinity();
        Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
        Java.Lang.JavaSystem.Exit(0);
    }
    protected bool HasFirebaseCrashlyticsCustomKeys { get; private set; }

    protected void ConfigureFirebaseCrashlytics()
    {
        try
        {
            var crashlytics = FirebaseCrashlytics.Instance;
            // Runs at most once per instance, and never when the Crashlytics instance is null.
            if (crashlytics == null || HasFirebaseCrashlyticsCustomKeys)
                return;

            crashlytics.SetUserId(AppState.NativeSystem.DeviceID);
            crashlytics.SetCustomKey("dispatch", $"{AppState.StorageSecure.DispatchServerUri}:{AppState.StorageSecure.DispatchServerPort}");
            crashlytics.SetCustomKey("cityId", AppState.Vehicle.CityId);
            crashlytics.SetCustomKey("fleet", AppState.ConfigModules.FleetsSettings[AppState.Vehicle.PrimaryFleetSequenceNumber].FleetName);
            crashlytics.SetCustomKey("car", AppState.Vehicle.CarNumber);
            crashlytics.SetCustomKey("driver", AppState.Vehicle.DriverNumber.ToString(CultureInfo.InvariantCulture));
            if (AppState.CommsUdp.TryGetNetworkManager(out var network))
            {
                // The country key is set only when a network manager is available.
                crashlytics.SetCustomKey("country", network.GetNetworkCountryCode());
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(EventName, $"Error on configure firebase crashlytics", ex);
        }
        finally
        {
            // Set in finally so that a failure partway through is logged once and never retried.
            HasFirebaseCrashlyticsCustomKeys = true;
        }
    }
}
