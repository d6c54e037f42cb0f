/*
 * Fragment inflating FragmentPermissions bound to PermissionsViewModel inside MainViewModel's main
 * content frame, without a back-stack entry. It has no lifecycle overrides, so BaseFragmentView
 * supplies all its behaviour.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using TaxiTabletUniversal.Core.ViewModels;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Xamarin.Controls;

namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.fragment_main_content_frame, false)]
    public class PermissionsView : BaseFragmentView<PermissionsViewModel>
    {

        public PermissionsView() : base(Resource.Layout.FragmentPermissions)
        {

        }
    }
}
