/*
 * Fragment that inflates FragmentDriverFixedPrice with bindings to DriverFixedPriceViewModel. It
 * is presented in MainViewModel's fragment_main_content_frame with no back-stack entry. Inflation
 * and keyboard hiding come from BaseFragmentView.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ViewModels;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Xamarin.Controls;

namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.fragment_main_content_frame, false)]
    public class DriverFixedPriceView : BaseFragmentView<DriverFixedPriceViewModel>
    {
        public DriverFixedPriceView() : base(Resource.Layout.FragmentDriverFixedPrice)
        {

        }
        /// <summary>
        /// Kept as a plain call to the base OnCreate.
        /// </summary>
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
