/*
 * Shows FragmentHold bound to HoldViewModel. MvvmCross places it in fragment_main_content_frame
 * under MainViewModel and does not add it to the back stack. It adds no behaviour of its own
 * beyond BaseFragmentView.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Commands;
using TaxiTabletUniversal.Core.ViewModels;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using TaxiTabletUniversal.Shared;
using Xamarin.Controls;
using static Android.Views.View;
using static System.Net.Mime.MediaTypeNames;


namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.fragment_main_content_frame, false)]
    public class HoldView : BaseFragmentView<HoldViewModel>
    {
        public HoldView() : base(Resource.Layout.FragmentHold)
        {
        }

        /// <summary>
        /// Only the base OnCreate runs.
        /// </summary>
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

        }
    }
}
