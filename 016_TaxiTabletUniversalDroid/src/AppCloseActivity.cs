using Android.App;
using Android.OS;
using MvvmCross.Platforms.Android.Views;
using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Droid;

/// <summary>
/// Started when the location service is destroyed: shows that the driver app is stopping and
/// closes the app's activities.
/// </summary>
[Activity(Label = "Driver App by LORRIRIA", Theme = "@style/Theme.Splash", NoHistory = true, ExcludeFromRecents = true)]
public class AppCloseActivity : MvxActivity<AppCloseViewModel>
{
    protected override void OnCreate(Bundle bundle)
    {
        base.OnCreate(bundle);
        SetContentView(new TextView(this) { Text = ViewModel?.StoppingText ?? string.Empty });
        FinishAffinity();
    }
}
