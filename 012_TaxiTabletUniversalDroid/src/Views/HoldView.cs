/*
 * Fragment screen for HoldViewModel that passes the HoldView layout id to BaseFragmentView.
 */
using Android.OS;

using MvvmCross.Platforms.Android.Presenters.Attributes;


using TaxiTabletUniversal.Core.Resources;
using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Droid.Views
{
    /// <summary>
    /// Placed in MainContentFrame under MainViewModel and kept off the back stack, so Back does not
    /// undo it.
    /// </summary>
    [MvxFragmentPresentationAttribute(typeof(MainViewModel), Resource.Id.MainContentFrame, addToBackStack: false)]
    public class HoldView : BaseFragmentView<HoldViewModel>
    {
        public HoldView() : base(Resource.Layout.HoldView)
        {
        }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
