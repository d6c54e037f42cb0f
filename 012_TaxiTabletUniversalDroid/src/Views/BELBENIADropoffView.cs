/*
 * Fragment screen for BELBENIADropoffViewModel that passes the BELBENIADropoffView layout id to
 * BaseFragmentView.
 */
using MvvmCross.Platforms.Android.Presenters.Attributes;

using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Core.ViewModels.BELBENIA;

using Android.OS;

namespace TaxiTabletUniversal.Droid.Views
{
    /// <summary>
    /// Shown inside MainContentFrame of the MainViewModel host, and the transaction is not recorded
    /// on the back stack.
    /// </summary>
    [MvxFragmentPresentationAttribute(typeof(MainViewModel), Resource.Id.MainContentFrame, addToBackStack: false)]
    public class BELBENIADropoffView : BaseFragmentView<BELBENIADropoffViewModel>
    {
        public BELBENIADropoffView() : base(Resource.Layout.BELBENIADropoffView)
        {
        }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
