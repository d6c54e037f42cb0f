/*
 * Hosts the soft meter page in an activity that keeps itself behind other tasks. When its content
 * view is set, the view is handed to FloatingMeterService so the meter is shown from there. It
 * follows the vehicle's logon status to decide whether the screen is kept on. On creation it also
 * reports any earlier app restart that was recorded before the process was killed.
 */
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ViewModels;
using static Android.Views.ViewGroup;
using BaseLogonStatuses = TaxiTabletUniversal.Core.State.VehicleState.BaseLogonStatuses;
using ScreenSaverBehaviourWhenLoggedOff = TaxiTabletUniversal.Core.ClientProtocol.Configuration.VehicleModules.VehicleDriverLogonSettings.ScreenSaverBehaviourWhenLoggedOff;

namespace TaxiTabletUniversal.Droid;

[Activity(Theme = "@style/Theme.Splash", Label = "Driver App by LORRIRIA - SoftMeter Service", LaunchMode = LaunchMode.SingleTask, Icon = "@drawable/meter_on", ExcludeFromRecents = true, Exported = true)]
public class SoftMeterActivity : BaseActivity<SoftMeterViewModel>
{
    /// <summary>
    /// True from construction until OnDestroy; it is static, so it tracks the last instance.
    /// </summary>
    public static bool IsCreated;

    protected override int ActivityLayoutId => Resource.Layout.SoftMeterView_Page;

    public SoftMeterActivity() : base()
    {
        // Moving the task to the back here, in SetContentView and in OnResume keeps this activity
        // from staying in front of the user.
        MoveTaskToBack(true);
        IsCreated = true;
    }

    public override void OnLowMemory()
    {
        base.OnLowMemory();
        AppState.LogLowMemoryEvent(nameof(SoftMeterActivity));
    }
    protected override void OnCreate(Bundle bundle)
    {
        base.OnCreate(bundle);
        // Subscribes to a long-lived state object; OnDestroy unsubscribes so the destroyed
        // activity is not kept alive by the event.
        AppState.Vehicle.LogonStatusChanged += Vehicle_LogonStatusChanged;

        KeepScreenOn(AppState.Vehicle.IsLoggedOn);

        // Logs and clears a restart record left by RestartApp, if there is one.
        Utils.ReportAppRestart();
    }
    public override void SetContentView(View view)
    {
        base.SetContentView(view);
        // Only this overload forwards the view to the floating meter; the other overloads just
        // call the base method.
        FloatingMeterService.SetContentViewAsync(view);
        MoveTaskToBack(true);
    }

    public override void SetContentView(int layoutResId)
    {
        base.SetContentView(layoutResId);
    }

    public override void SetContentView(View view, LayoutParams @params)
    {
        base.SetContentView(view, @params);
    }

    private void Vehicle_LogonStatusChanged(object sender, (bool isLoggedOnChanged, BaseLogonStatuses logonStatus, int logonId) e)
    {
        RunOnUiThread(() =>
        {
            // The screen flag follows the changed flag carried in the event tuple.
            KeepScreenOn(e.isLoggedOnChanged);
        });
    }

    public void KeepScreenOn(bool on)
    {
        RunOnUiThread(() =>
        {
            // With the Always setting the screen stays on whatever the argument is; otherwise true
            // adds the flag and false clears it.
            switch (AppState.ConfigModules.VehicleSettings.DriverLogonSettings.ScreenSaverBehavior)
            {
                case ScreenSaverBehaviourWhenLoggedOff.Always:
                    Window.AddFlags(WindowManagerFlags.KeepScreenOn);
                    break;
                default:
                    if (on)
                        Window.AddFlags(WindowManagerFlags.KeepScreenOn);
                    else
                        Window.ClearFlags(WindowManagerFlags.KeepScreenOn);
                    break;
            }
        });
    }

    protected override void OnResume()
    {
        MoveTaskToBack(true);
        base.OnResume();
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        IsCreated = false;
        AppState.Vehicle.LogonStatusChanged -= Vehicle_LogonStatusChanged;
    }
}
