/*
 * Fragment for FragmentDevices, bound to DevicesViewModel and hosted in MainViewModel's main
 * content frame without a back-stack entry.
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


namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.fragment_main_content_frame, false)]
    public class DevicesView : BaseFragmentView<DevicesViewModel>
    {
        public DevicesView() : base(Resource.Layout.FragmentDevices)
        {

        }

        /// <summary>
        /// Adds nothing to the base, which subscribes to the keyboard-close request when the view
        /// model supports it.
        /// </summary>
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
