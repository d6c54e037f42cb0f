/*
 * Fragment screen for LocationEventMeterFinishedViewModel that passes its matching layout id to
 * BaseFragmentView.
 */
using Android.OS;

using MvvmCross.Platforms.Android.Presenters.Attributes;

using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Droid.Views
{
    /// <summary>
    /// Presented in MainContentFrame of the MainViewModel host without recording the transaction on
    /// the back stack.
    /// </summary>
    [MvxFragmentPresentationAttribute(typeof(MainViewModel), Resource.Id.MainContentFrame, addToBackStack: false)]
    public class LocationEventMeterFinishedView : BaseFragmentView<LocationEventMeterFinishedViewModel>
    {
        public LocationEventMeterFinishedView() : base(Resource.Layout.LocationEventMeterFinishedView)
        {
        }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
