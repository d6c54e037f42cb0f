/*
 * Fragment screen for BELBENIASelectExtrasViewModel that passes the BELBENIASelectExtrasView
 * layout id to BaseFragmentView.
 */
using Android.OS;

using MvvmCross.Platforms.Android.Presenters.Attributes;

using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Core.ViewModels.BELBENIA;

namespace TaxiTabletUniversal.Droid.Views
{
    /// <summary>
    /// Replaces the content of MainContentFrame under MainViewModel; because addToBackStack is
    /// false, Back does not bring the earlier screen back.
    /// </summary>
    [MvxFragmentPresentationAttribute(typeof(MainViewModel), Resource.Id.MainContentFrame, addToBackStack: false)]
    public class BELBENIASelectExtrasView : BaseFragmentView<BELBENIASelectExtrasViewModel>
    {
        public BELBENIASelectExtrasView() : base(Resource.Layout.BELBENIASelectExtrasView)
        {
        }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
