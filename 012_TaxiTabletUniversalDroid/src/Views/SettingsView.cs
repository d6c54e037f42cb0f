/*
 * Fragment for the settings screen: it passes the settings layout id to BaseFragmentView and binds
 * SettingsViewModel. It is shown in MainViewModel's popup frame without a back stack entry;
 * OnCreate only calls the base.
 */
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(
       typeof(MainViewModel),
       Resource.Id.content_popup_frame,
       addToBackStack: false)]
    public class SettingsView : BaseFragmentView<SettingsViewModel>
    {
        public SettingsView() : base(Resource.Layout.settings_fragment_view)
        {
        }
        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
