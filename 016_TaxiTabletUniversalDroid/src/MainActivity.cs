using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Microsoft.Maui.ApplicationModel;
using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Droid;

/// <summary>
/// The activity hosting MainViewModel's fragments: every page is presented in one of its content
/// frames.
/// </summary>
[Activity(Label = "Driver App by LORRIRIA", Theme = "@style/Theme.Splash", LaunchMode = LaunchMode.SingleTask, ScreenOrientation = ScreenOrientation.SensorLandscape)]
public class MainActivity : BaseActivity<MainViewModel>
{
    protected override int ActivityLayoutId => Resource.Layout.MainView_Page;

    protected override void OnCreate(Bundle bundle)
    {
        base.OnCreate(bundle);
        // The permissions ask the platform through the activity in front.
        Platform.Init(this, bundle);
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
