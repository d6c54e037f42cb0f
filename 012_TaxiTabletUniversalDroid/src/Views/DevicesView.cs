/*
 * Fragment screen for DevicesViewModel that passes the DevicesView layout id to BaseFragmentView.
 */
using Android.OS;

using MvvmCross.Platforms.Android.Presenters.Attributes;


using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Droid.Adapters;
using TaxiTabletUniversal.Droid.Models;

namespace TaxiTabletUniversal.Droid.Views
{
    /// <summary>
    /// MvvmCross places it in MainContentFrame of the MainViewModel host without adding the
    /// transaction to the back stack.
    /// </summary>
    [MvxFragmentPresentationAttribute(typeof(MainViewModel), Resource.Id.MainContentFrame, addToBackStack: false)]
    public class DevicesView : BaseFragmentView<DevicesViewModel>
    {
        public DevicesView() : base(Resource.Layout.DevicesView)
        {
        }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
