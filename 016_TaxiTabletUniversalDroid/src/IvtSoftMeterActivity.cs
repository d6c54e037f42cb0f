using Android.App;
using Android.Content.PM;
using Android.Views;
using TaxiTabletUniversal.Core.ViewModels.DALRIVIO;

namespace TaxiTabletUniversal.Droid;

/// <summary>The IVT vehicle's soft meter screen: as SoftMeterActivity, it hands its view to the floating meter.</summary>
[Activity(Theme = "@style/Theme.Splash", Label = "Driver App by LORRIRIA - SoftMeter Service", LaunchMode = LaunchMode.SingleTask, Icon = "@drawable/meter_on", ExcludeFromRecents = true, Exported = true)]
public class IvtSoftMeterActivity : BaseActivity<IvtSoftMeterViewModel>
{
    protected override int ActivityLayoutId => Resource.Layout.IvtSoftMeterView_Page;

    public override void SetContentView(View view)
    {
        base.SetContentView(view);
        FloatingMeterService.SetContentViewAsync(view);
        MoveTaskToBack(true);
    }
}
