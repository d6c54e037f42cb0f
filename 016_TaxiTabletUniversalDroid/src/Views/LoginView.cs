/*
 * Shows LoginViewModel with the LoginView layout in the Content frame of the main view model's
 * host, replacing the current fragment without a back stack entry; OnCreate only calls the base.
 */
using Android.OS;

using MvvmCross.Platforms.Android.Presenters.Attributes;

using AndroidX.Fragment.App;

using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.Content,
            addToBackStack: false)]
    public class LoginView : BaseFragmentView<LoginViewModel>
    {
        public LoginView() : base(Resource.Layout.LoginView)
        {
        }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
