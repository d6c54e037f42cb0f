/*
 * Inflates FragmentLocationEventFareCollection bound to LocationEventFareCollectionViewModel. It
 * is hosted in fragment_main_content_frame under MainViewModel, not on the back stack.
 */
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ViewModels;
using MvvmCross.Platforms.Android.Presenters.Attributes;


namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.fragment_main_content_frame, false)]
    public class LocationEventFareCollectionView : BaseFragmentView<LocationEventFareCollectionViewModel>
    {
        public LocationEventFareCollectionView() : base(Resource.Layout.FragmentLocationEventFareCollection)
        {
        }

        /// <summary>
        /// Pass-through; the base subscribes to the keyboard-close request when the view model is a
        /// BasePageViewModel.
        /// </summary>
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
