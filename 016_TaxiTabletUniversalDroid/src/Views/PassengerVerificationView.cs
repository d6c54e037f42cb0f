/*
 * Binds FragmentPassengerVerification to PassengerVerificationViewModel. It is presented in
 * fragment_main_content_frame under MainViewModel with no back-stack entry. Inflation and keyboard
 * hiding come from BaseFragmentView.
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
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ViewModels;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Xamarin.Controls;

namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.fragment_main_content_frame, false)]
    public class PassengerVerificationView : BaseFragmentView<PassengerVerificationViewModel>
    {
        public PassengerVerificationView() : base(Resource.Layout.FragmentPassengerVerification)
        {

        }
        /// <summary>
        /// Adds nothing to the base lifecycle.
        /// </summary>
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
