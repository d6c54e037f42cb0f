/*
 * Shows PriceOnCompletionViewModel with the PriceOnCompletionView layout in the main view model's
 * Content frame. It replaces whatever fragment is there and adds no back stack entry. It has no
 * code beyond its constructor.
 */
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;

using MvvmCross.Binding.Bindings;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.ViewModels;
using Android.Content;
using Android.App;
using Android.Runtime;
using Android.Widget;

using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Droid.Views;

namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.Content,
            addToBackStack: false)]
    public class PriceOnCompletionView : BaseFragmentView<PriceOnCompletionViewModel>
    {
        public PriceOnCompletionView() : base(Resource.Layout.PriceOnCompletionView)
        {
        }
    }
}
