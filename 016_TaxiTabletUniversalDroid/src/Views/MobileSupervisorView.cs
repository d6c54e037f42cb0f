/*
 * Inflates FragmentMobileSupervisor with bindings to MobileSupervisorViewModel. MvvmCross places
 * it in fragment_main_content_frame under MainViewModel and does not add it to the back stack.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Java.IO;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using TaxiTabletUniversal.Core.ViewModels;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using TaxiTabletUniversal.Shared;

using Android.Widget;


namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.fragment_main_content_frame, false)]
    public class MobileSupervisorView : BaseFragmentView<MobileSupervisorViewModel>
    {
        public MobileSupervisorView() : base(Resource.Layout.FragmentMobileSupervisor)
        {
        }

        /// <summary>
        /// Nothing beyond the base OnCreate, which hooks the keyboard-close event when available.
        /// </summary>
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
