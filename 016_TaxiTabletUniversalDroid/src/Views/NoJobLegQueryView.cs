/*
 * Fragment for the FragmentNoJobLegQuery layout bound to NoJobLegQueryViewModel, shown in
 * MainViewModel's main content frame without a back-stack entry. Layout inflation and
 * soft-keyboard hiding are inherited.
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
    public class NoJobLegQueryView : BaseFragmentView<NoJobLegQueryViewModel>
    {
        public NoJobLegQueryView() : base(Resource.Layout.FragmentNoJobLegQuery)
        {

        }
        /// <summary>
        /// Kept as a pass-through to BaseFragmentView.OnCreate.
        /// </summary>
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
