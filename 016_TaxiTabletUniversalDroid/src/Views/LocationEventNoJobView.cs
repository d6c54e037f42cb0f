/*
 * Binds FragmentLocationEventNoJob to LocationEventNoJobViewModel. The presenter puts it in
 * fragment_main_content_frame of MainViewModel and skips the back stack.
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
    public class LocationEventNoJobView : BaseFragmentView<LocationEventNoJobViewModel>
    {
        public LocationEventNoJobView() : base(Resource.Layout.FragmentLocationEventNoJob)
        {
        }

        /// <summary>
        /// Only calls the base OnCreate, which handles keyboard wiring.
        /// </summary>
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
