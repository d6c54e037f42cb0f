/*
 * Fragment for the login screen that hands its layout id to BaseFragmentView and binds to
 * LoginViewModel. It is shown in MainViewModel's popup frame without a back stack entry, and its
 * OnCreate only calls the base.
 */
using Android.OS;
using Android.Views;
using MvvmCross;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.State.Core;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.ResourceLibrary;

namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(
     typeof(MainViewModel),
     Resource.Id.content_popup_frame,
     addToBackStack:false
     )]
    public class LoginView : BaseFragmentView<LoginViewModel>
    {
        public LoginView() : base(Resource.Layout.login_fragment_view)
        {
        }
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
