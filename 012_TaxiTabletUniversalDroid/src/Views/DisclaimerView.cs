/*
 * Fragment screen for DisclaimerViewModel that passes the DisclaimerView layout id to
 * BaseFragmentView.
 */
using Android.OS;

using MvvmCross.Platforms.Android.Presenters.Attributes;

using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Droid.Views
{
    /// <summary>
    /// Uses the short attribute name but the same placement: MainContentFrame under MainViewModel,
    /// off the back stack.
    /// </summary>
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.MainContentFrame, addToBackStack: false)]
    public class DisclaimerView : BaseFragmentView<DisclaimerViewModel>
    {
        public DisclaimerView() : base(Resource.Layout.DisclaimerView)
        {
        }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
