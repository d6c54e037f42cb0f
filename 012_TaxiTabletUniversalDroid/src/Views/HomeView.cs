/*
 * Fragment screen for HomeViewModel that passes the HomeView layout id to BaseFragmentView; its
 * create, destroy and resume overrides each call straight through to the base class.
 */
using Android.App;
using Android.OS;

using MvvmCross.Platforms.Android.Presenters.Attributes;

using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Droid.Views
{
    /// <summary>
    /// Shown in MainContentFrame of the MainViewModel host, not added to the back stack.
    /// </summary>
    [MvxFragmentPresentationAttribute(typeof(MainViewModel), Resource.Id.MainContentFrame, addToBackStack: false)]
    public class HomeView : BaseFragmentView<HomeViewModel>
    {
        public HomeView() : base(Resource.Layout.HomeView)
        {
        }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }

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
