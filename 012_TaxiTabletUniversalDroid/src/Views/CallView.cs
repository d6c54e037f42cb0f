/*
 * Fragment screen for CallViewModel that passes the CallView layout id to BaseFragmentView and
 * shows it in the main content frame.
 */
using Android.OS;

using MvvmCross.Platforms.Android.Presenters.Attributes;


using TaxiTabletUniversal.Core.Utilities;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Droid.Utilities;

namespace TaxiTabletUniversal.Droid.Views
{
    /// <summary>
    /// Presented in MainContentFrame under MainViewModel and kept off the back stack.
    /// </summary>
    [MvxFragmentPresentationAttribute(typeof(MainViewModel), Resource.Id.MainContentFrame, addToBackStack: false)]
    public class CallView : BaseFragmentView<CallViewModel>
    {
        public CallView() : base(Resource.Layout.CallView)
        {
        }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
