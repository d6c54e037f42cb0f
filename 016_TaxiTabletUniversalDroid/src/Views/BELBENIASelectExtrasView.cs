/*
 * Fragment for the FragmentBELBENIASelectExtras layout, bound to BELBENIASelectExtrasViewModel.
 * The MvvmCross presenter places it in fragment_main_content_frame under MainViewModel and does
 * not add it to the back stack. Inflation and soft-keyboard hiding come from BaseFragmentView.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using static Android.Widget.TextView;
using Xamarin.Controls;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Core.ViewModels.BELBENIA;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using TaxiTabletUniversal.Shared;


namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.fragment_main_content_frame, false)]
    public class BELBENIASelectExtrasView : BaseFragmentView<BELBENIASelectExtrasViewModel>
    {

        public BELBENIASelectExtrasView() : base(Resource.Layout.FragmentBELBENIASelectExtras)
        {
        }
        /// <summary>
        /// Kept as a pass-through to the base OnCreate.
        /// </summary>
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
