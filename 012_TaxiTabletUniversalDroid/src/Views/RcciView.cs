/*
 * Fragment pairing RcciViewModel with its layout, shown in MainViewModel's popup frame with no
 * back stack entry. Its OnCreate override does no more than call the base class.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.ResourceLibrary;

namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(
    typeof(MainViewModel),
    Resource.Id.content_popup_frame,
    addToBackStack: false)]
    public class RcciView : BaseFragmentView<RcciViewModel>
    {
        public RcciView() : base(Resource.Layout.rcci_fragment_view)
        {
        }

        public override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }
    }
}
