/*
 * Fragment that shows the FragmentAirportPickupSignage layout bound to
 * AirportPickupSignageViewModel. MvvmCross hosts it in MainViewModel's fragment_main_content_frame
 * and does not add it to the back stack.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ViewModels;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Xamarin.Controls;


namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.fragment_main_content_frame, false)]
    public class AirportPickupSignageView : BaseFragmentView<AirportPickupSignageViewModel>
    {
        public AirportPickupSignageView() : base(Resource.Layout.FragmentAirportPickupSignage)
        {
        }

        /// <summary>
        /// Only calls the base, which wires the keyboard-close event.
        /// </summary>
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
