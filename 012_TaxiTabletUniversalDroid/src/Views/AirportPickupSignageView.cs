/*
 * Fragment screen for AirportPickupSignageViewModel that hands the AirportPickupSignageView layout
 * id to BaseFragmentView and is presented in the main content frame.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Content.PM;

using MvvmCross.Platforms.Android.Presenters.Attributes;

using System;
using TaxiTabletUniversal.Core.ViewModels;

#pragma warning disable CS0618 // Type or member is obsolete

namespace TaxiTabletUniversal.Droid.Views
{
    /// <summary>
    /// MvvmCross puts this fragment in MainContentFrame under MainViewModel's host; addToBackStack
    /// false means Back does not undo the swap.
    /// </summary>
    [MvxFragmentPresentationAttribute(typeof(MainViewModel), Resource.Id.MainContentFrame, addToBackStack: false)]
    public class AirportPickupSignageView : BaseFragmentView<AirportPickupSignageViewModel>
    {
        public AirportPickupSignageView() : base(Resource.Layout.AirportPickupSignageView)
        {
        }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
