using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Microsoft.Maui.ApplicationModel;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Plugins;
using static TaxiTabletUniversal.Core.State.JobState;

namespace TaxiTabletUniversal.Droid;

/// <summary>
/// The activity hosting MainViewModel's fragments: every page is presented in one of its content
/// frames. It starts what runs beside the pages: the location and floating meter service, location
/// listening once the driver has granted it, the base's keep-alive, the VoIP client, the hardware
/// monitor (its SIM state sent to the core) and the soft meter's screen. While it is resumed the
/// app is in the foreground, and it brings the app back in front when the core asks.
/// </summary>
[Activity(Label = "Driver App by LORRIRIA", Theme = "@style/Theme.Splash", LaunchMode = LaunchMode.SingleTask, ScreenOrientation = ScreenOrientation.SensorLandscape)]
public class MainActivity : BaseActivity<MainViewModel>
{
    protected override int ActivityLayoutId => Resource.Layout.MainView_Page;

    private Action? _OnAppRestored;

    protected override void OnCreate(Bundle bundle)
    {
        base.OnCreate(bundle);
        // The permissions ask the platform through the activity in front.
        Platform.Init(this, bundle);
        // At the period the timer was made with (5 s).
        AppState.CommsUdp.StartKeepSocketAliveTimer(5);
        // Nothing here acts on a direct call starting or ending: the client tells the base itself.
        if (AppState.NativeSystem.TryGetVoipClient(out var voipClient))
            voipClient.Initialize(this, null!);
        AppState.Jobs.CurrentJobChanged += Jobs_CurrentJobChanged;
        AppState.NativeSystem.UserPermissionsChanged += NativeSystem_UserPermissionsChanged;
        AppState.Permissions.PermissionsListUpdated += NativeSystem_UserPermissionsChanged;
        AppState.PageNav.BringAppToForegroundRequested += PageNav_BringAppToForegroundRequested;
        if (AppState.TryResolveIoCProvider(out IHardwareAndFeatureMonitor? monitor))
            monitor.SimStateChanged += HardwareAndFeatureMonitor_SimStateChanged;
        NativeSystem_UserPermissionsChanged(this, EventArgs.Empty);
    }

    /// <summary>The app is in front while its main screen is resumed; the action a bring-to-front request handed runs once it is back.</summary>
    protected override void OnResume()
    {
        base.OnResume();
        AppState.PageNav.IsAppInForeground = true;
        Interlocked.Exchange(ref _OnAppRestored, null)?.Invoke();
    }

    protected override void OnPause()
    {
        base.OnPause();
        AppState.PageNav.IsAppInForeground = false;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        AppState.Jobs.CurrentJobChanged -= Jobs_CurrentJobChanged;
        AppState.NativeSystem.UserPermissionsChanged -= NativeSystem_UserPermissionsChanged;
        AppState.Permissions.PermissionsListUpdated -= NativeSystem_UserPermissionsChanged;
        AppState.PageNav.BringAppToForegroundRequested -= PageNav_BringAppToForegroundRequested;
        if (AppState.TryResolveIoCProvider(out IHardwareAndFeatureMonitor? monitor))
            monitor.SimStateChanged -= HardwareAndFeatureMonitor_SimStateChanged;
    }

    /// <summary>The SIM's state goes to the core as its System message (SamsungKnox asks its server again once it is ready).</summary>
    private void HardwareAndFeatureMonitor_SimStateChanged(object? sender, string state) =>
        AppState.MessageService?.BroadcastMessage(Message.Enums.Category.System, Message.Enums.System.Sim, state);

    /// <summary>Brings the app back in front (the job offer, a meter off, the soft meter's back to app), keeping the action to run once it is.</summary>
    private void PageNav_BringAppToForegroundRequested(object? sender, Action? onAppRestored)
    {
        _OnAppRestored = onAppRestored;
        _ = BringToForegroundAsync();
    }

    /// <summary>
    /// The location service (a location foreground service) and the listening (background
    /// location) need location granted: they start once the driver has answered (each answer on
    /// the permissions screen updates the list).
    /// </summary>
    private void NativeSystem_UserPermissionsChanged(object? sender, EventArgs e)
    {
        if (AppState.Permissions.ForegroundLocation.IsGranted)
            StartForegroundService(new Intent(this, typeof(FloatingMeterService)));
        _ = AppState.Location.StartListeningAsync();
    }

    /// <summary>An app started for a result (the Square app's charge) answers the connected point-of-sale device whose request code it carries.</summary>
    protected override void OnActivityResult(int requestCode, Result resultCode, Intent? data)
    {
        base.OnActivityResult(requestCode, resultCode, data);
        AppState.Devices.ConnectedPointOfSaleDevices.FirstOrDefault(x => x.RequestCode == requestCode)?.HandlePointOfSaleResponse(resultCode == Result.Ok, data!);
    }

    /// <summary>A soft meter started shows its screen (its activity hands its view to the floating meter).</summary>
    private void Jobs_CurrentJobChanged(object? sender, JobChangeData e)
    {
        if (e.ChangeReason == JobChangeReason.MeterOn && AppState.SoftMeter.IsRunning)
            _ = AppState.IsIvtVehicle ? AppState.PageNav.NavigateIvtSoftMeterViewModelAsync() : AppState.PageNav.NavigateSoftmeterViewModelAsync();
    }

    /// <summary>
    /// Brings the app's main screen back in front of other apps (from a service or the floating
    /// meter): the running activity is reordered to the front rather than created again.
    /// </summary>
    public static Task BringToForegroundAsync()
    {
        var context = Application.Context;
        var intent = new Intent(context, typeof(MainActivity));
        intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ReorderToFront);
        context.StartActivity(intent);
        return Task.CompletedTask;
    }
}
