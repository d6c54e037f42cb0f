/*
 * Shows SettingsViewModel with the SettingsView layout in the Content frame of the main view
 * model's host, replacing the current fragment without a back stack entry; OnCreate only calls the
 * base.
 */
using Android.App;
using Android.OS;
using Android.Graphics;

using MvvmCross.Platforms.Android.Presenters.Attributes;

using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Core;

namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.Content,
            addToBackStack: false)]
    public class SettingsView : BaseFragmentView<SettingsViewModel>
    {
        public SettingsView() : base(Resource.Layout.SettingsView)
        {
        }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
