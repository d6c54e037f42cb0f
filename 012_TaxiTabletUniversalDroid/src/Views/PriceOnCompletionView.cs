/*
 * Fragment for the price-on-completion screen, binding PriceOnCompletionViewModel to its layout.
 * MainViewModel's popup frame hosts it with no back stack entry, and it overrides nothing.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.ResourceLibrary;

namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(
    typeof(MainViewModel),
    Resource.Id.content_popup_frame,
    addToBackStack: false
   )]
    public class PriceOnCompletionView : BaseFragmentView<PriceOnCompletionViewModel>
    {
        public PriceOnCompletionView() : base(Resource.Layout.priceoncompletion_fragment_view)
        {
        }
    }
}
