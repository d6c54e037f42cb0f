using Android.App;
using Android.Content;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.Permissions;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Droid;
using TaxiTabletUniversal.Droid.Boot;
using TaxiTabletUniversal.Plugins.Droid;
using TaxiTabletUniversal.Tests.Jobs;

namespace TaxiTabletUniversal.Tests.Droid;

[Collection("AppState")]
public class AppStartTests(AppStartFixture app)
{
    [Fact]
    public void Start_on_a_clean_device_shows_Permissions_first_and_the_drivers_grants_lead_on_to_Setup()
    {
        Assert.Equal(typeof(PermissionsViewModel), app.Shown[0].ViewModelType);
        // A runtime permission (background location) and a settings screen one (overlay) were asked for and read back granted.
        Assert.True(AppState.Permissions.Contains(PermissionType.BackgroundLocation) && AppState.Permissions.Contains(PermissionType.Overlay));
        // Phone, microphone and usage stats were each pending until the driver's Request asked for them.
        Assert.Subset(app.Asked.ToHashSet(), new HashSet<Permission> { AppState.Permissions.Phone, AppState.Permissions.Microphone, AppState.Permissions.PackageUsageStatistics });
        Assert.True(AppState.Permissions.IsAllGranted);
        app.WaitForScreen<SetupViewModel>(1);
    }

    [Fact]
    public async Task Boot_after_setup_and_a_power_down_starts_the_app_past_Permissions_to_Login()
    {
        using var dispatch = await DispatchBase.ConnectAsync();
        var alreadyRunning = typeof(SplashScreen).GetProperty(nameof(SplashScreen.AlreadyRunning))!;
        int before;
        lock (Context.StartedActivities) before = Context.StartedActivities.Count;
        try
        {
            new PowerReceiver().OnReceive(Application.Context, new Intent(Intent.ActionShutdown));
            alreadyRunning.SetValue(null, false); // as after a boot: the app's process is new
            new BootReceiver().OnReceive(Application.Context, new Intent(Intent.ActionBootCompleted));

            lock (Context.StartedActivities)
            {
                Assert.Contains(Context.StartedActivities.Skip(before), i => i.ComponentType == typeof(SplashScreen) && i.Flags.HasFlag(ActivityFlags.NewTask));
                Context.StartedActivities.Clear(); // the new process has opened no screen yet
            }
            // The boot's job that connects the devices again runs.
            Assert.True(SpinWait.SpinUntil(() => BootReportService.Instance != null, TimeSpan.FromSeconds(5)));
            // The new process's start finds the driver's grants on the device and goes past Permissions to Login.
            await app.IoC.IoCConstruct<AppStart>().StartAsync();
            Assert.Equal(typeof(LoginViewModel), AppState.PageNav.CurrentViewModelType);
        }
        finally
        {
            BootReportService.Instance?.StopWork();
            alreadyRunning.SetValue(null, true);
            _ = new MvxDroidPrebootStore { AutoRestart = false, DispatchServerUri = "" };
        }
    }

    [Theory]
    [InlineData(true, "")]
    [InlineData(false, "127.0.0.1")]
    public void BootReceiver_does_not_start_the_app_without_AutoRestart_or_a_server_stored(bool autoRestart, string server)
    {
        var store = new MvxDroidPrebootStore { AutoRestart = autoRestart, DispatchServerUri = server };
        var alreadyRunning = typeof(SplashScreen).GetProperty(nameof(SplashScreen.AlreadyRunning))!;
        alreadyRunning.SetValue(null, false); // as after a boot: the app's process is new
        int before;
        lock (Context.StartedActivities) before = Context.StartedActivities.Count;
        try
        {
            new BootReceiver().OnReceive(Application.Context, new Intent(Intent.ActionBootCompleted));

            lock (Context.StartedActivities)
                Assert.DoesNotContain(Context.StartedActivities.Skip(before), i => i.ComponentType == typeof(SplashScreen));
        }
        finally
        {
            alreadyRunning.SetValue(null, true);
            store.AutoRestart = false;
            store.DispatchServerUri = "";
        }
    }
}
