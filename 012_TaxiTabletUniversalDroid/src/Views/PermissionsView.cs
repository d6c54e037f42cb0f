/*
 * Fragment screen for PermissionsViewModel that passes the PermissionsView layout id to
 * BaseFragmentView.
 */
using Android.OS;

using MvvmCross.Platforms.Android.Presenters.Attributes;

using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Droid.Views
{
    /// <summary>
    /// Shown in MainContentFrame under MainViewModel, off the back stack.
    /// </summary>
    [MvxFragmentPresentationAttribute(typeof(MainViewModel), Resource.Id.MainContentFrame, addToBackStack: false)]
    public class PermissionsView : BaseFragmentView<PermissionsViewModel>
    {
        public PermissionsView() : base(Resource.Layout.PermissionsView)
        {
        }
    }
}
