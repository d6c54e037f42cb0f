/*
 * Fragment screen for LocationEventFareCollectionViewModel that passes its matching layout id to
 * BaseFragmentView.
 */
using Android.OS;

using MvvmCross.Platforms.Android.Presenters.Attributes;

using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Droid.Views
{
    /// <summary>
    /// MvvmCross puts it in MainContentFrame under MainViewModel, and Back does not undo the swap
    /// because it is not on the back stack.
    /// </summary>
    [MvxFragmentPresentationAttribute(typeof(MainViewModel), Resource.Id.MainContentFrame, addToBackStack: false)]
    public class LocationEventFareCollectionView : BaseFragmentView<LocationEventFareCollectionViewModel>
    {
        public LocationEventFareCollectionView() : base(Resource.Layout.LocationEventFareCollectionView)
        {
        }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
