/*
 * Binds three view models to their layouts through BaseFragmentView; two are presented in the main
 * fragment container.
 */
using MvvmCross.Platforms.Android.Presenters.Attributes;
using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Droid.Views
{
    /// <summary>
    /// Carries no presentation attribute, unlike the other fragment views in these files.
    /// </summary>
    public class SoftMeterView : BaseFragmentView<SoftMeterViewModel>
    {
        public static bool IsCreated;

        public SoftMeterView() : base(Resource.Layout.view_softmeter)
        {
        }
    }
    
    [MvxFragmentPresentation(
        typeof(TaxiTabletUniversal.Core.ViewModels.MainViewModel), 
        Resource.Id.fragment_container)]
    public class ChangeDriverPINView : BaseFragmentView<ChangeDriverPINViewModel>
    {
        public ChangeDriverPINView() : base(Resource.Layout.view_changedriverpin)
        {
        }

        public override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }

    [MvxFragmentPresentation(
        typeof(TaxiTabletUniversal.Core.ViewModels.MainViewModel),
        Resource.Id.fragment_container)]
    public class DeviceVerificationView : BaseFragmentView<DeviceVerificationViewModel>
    {

        public DeviceVerificationView() : base(Resource.Layout.view_deviceverification)
        {
        }

        public override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }

}
