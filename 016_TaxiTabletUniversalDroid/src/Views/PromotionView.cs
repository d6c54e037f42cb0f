/*
 * Fragment for FragmentPromotion bound to PromotionViewModel, shown in MainViewModel's main
 * content frame without a back-stack entry. Inflation comes from BaseFragmentView.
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
    public class PromotionView : BaseFragmentView<PromotionViewModel>
    {
        public PromotionView() : base(Resource.Layout.FragmentPromotion)
        {
        }
        /// <summary>
        /// Only the base OnCreate runs, which subscribes to keyboard-close requests.
        /// </summary>
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
