/*
 * Binds FragmentPrepayment to PrepaymentViewModel. It is hosted in fragment_main_content_frame
 * under MainViewModel, not on the back stack.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Xamarin.Controls;
using TaxiTabletUniversal.Core.ViewModels;
using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.fragment_main_content_frame, false)]
    public class PrepaymentView : BaseFragmentView<PrepaymentViewModel>
    {
        public PrepaymentView() : base(Resource.Layout.FragmentPrepayment)
        {
        }
        /// <summary>
        /// Defers to the base, which wires keyboard hiding.
        /// </summary>
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
