/*
 * Shows the FragmentDisclaimer layout bound to DisclaimerViewModel. The presenter places it in
 * fragment_main_content_frame of MainViewModel and does not add it to the back stack.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Xamarin.Controls;
using TaxiTabletUniversal.Shared;
using TaxiTabletUniversal.Core.ViewModels;
using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.fragment_main_content_frame, false)]
    public class DisclaimerView : BaseFragmentView<DisclaimerViewModel>
    {
        public DisclaimerView() : base(Resource.Layout.FragmentDisclaimer)
        {
        }
        /// <summary>
        /// Only forwards to BaseFragmentView.OnCreate.
        /// </summary>
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
