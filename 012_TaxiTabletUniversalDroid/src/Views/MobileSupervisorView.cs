/*
 * Fragment screen for MobileSupervisorViewModel that passes the MobileSupervisorView layout id to
 * BaseFragmentView.
 */
using Android.OS;

using MvvmCross.Platforms.Android.Presenters.Attributes;


using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Droid.Views
{
    /// <summary>
    /// Presented in MainContentFrame of the MainViewModel host and not added to the back stack.
    /// </summary>
    [MvxFragmentPresentationAttribute(typeof(MainViewModel), Resource.Id.MainContentFrame, addToBackStack: false)]
    public class MobileSupervisorView : BaseFragmentView<MobileSupervisorViewModel>
    {
        public MobileSupervisorView() : base(Resource.Layout.MobileSupervisorView)
        {
        }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
