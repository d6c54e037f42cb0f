/*
 * Fragment showing FragmentLocationEventMeterFinished bound to
 * LocationEventMeterFinishedViewModel. It is presented in MainViewModel's main content frame
 * without a back-stack entry.
 */
using Android.App;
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
    public class LocationEventMeterFinishedView : BaseFragmentView<LocationEventMeterFinishedViewModel>
    {
        public LocationEventMeterFinishedView() : base(Resource.Layout.FragmentLocationEventMeterFinished)
        {
        }

        /// <summary>
        /// Adds nothing; the base OnCreate wires keyboard hiding for page view models.
        /// </summary>
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
