/*
 * Binds FragmentExternalAvailability to ExternalAvailabilityViewModel and is placed in the main
 * content frame under MainViewModel without going onto the back stack.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using TaxiTabletUniversal.Core.ViewModels;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Xamarin.Controls;

namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.fragment_main_content_frame, false)]
    public class ExternalAvailabilityView : BaseFragmentView<ExternalAvailabilityViewModel>
    {
        public ExternalAvailabilityView() : base(Resource.Layout.FragmentExternalAvailability)
        {

        }
        /// <summary>
        /// Defers to the base, which hooks the page view model's keyboard-close request.
        /// </summary>
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
