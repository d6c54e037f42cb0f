/*
 * Fragment for FragmentHome bound to HomeViewModel, shown in MainViewModel's main content frame
 * without a back-stack entry. Its three lifecycle overrides only call the base.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Xamarin.Controls;
using TaxiTabletUniversal.Core.ViewModels;
using MvvmCross.Platforms.Android.Presenters.Attributes;

namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.fragment_main_content_frame, false)]
    public class HomeView : BaseFragmentView<HomeViewModel>
    {
        public HomeView() : base(Resource.Layout.FragmentHome)
        {
        }
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }

        /// <summary>
        /// The base call must stay, because BaseFragmentView unsubscribes the keyboard handler
        /// there.
        /// </summary>
        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override void OnResume()
        {
            base.OnResume();
        }
                
    }
}
