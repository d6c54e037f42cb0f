/*
 * Shows SetupViewModel with the SetupView layout in the Content frame of the main view model's
 * host, replacing the current fragment without a back stack entry; OnCreate only calls the base.
 */
using Android.App;
using Android.OS;
using MvvmCross.Platforms.Android.Presenters.Attributes;

using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Core;
using AndroidX.Fragment.App;

namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.Content,
            addToBackStack: false)]
    public class SetupView : BaseFragmentView<SetupViewModel>
    {
        public SetupView() : base(Resource.Layout.SetupView)
        {
        }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
