/*
 * Binds the FragmentBELBENIADropoff layout to BELBENIADropoffViewModel and is presented inside
 * MainViewModel's main content frame with no back-stack entry. The class adds nothing beyond what
 * BaseFragmentView supplies.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Util;
using Android.Widget;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Core.ViewModels.BELBENIA;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using TaxiTabletUniversal.Shared;
using Xamarin.Controls;


namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.fragment_main_content_frame, false)]
    public class BELBENIADropoffView : BaseFragmentView<BELBENIADropoffViewModel>
    {
        public BELBENIADropoffView() : base(Resource.Layout.FragmentBELBENIADropoff)
        {
        }
        /// <summary>
        /// Defers entirely to the base lifecycle.
        /// </summary>
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
