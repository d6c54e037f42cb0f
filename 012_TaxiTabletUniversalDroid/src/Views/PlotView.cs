/*
 * Fragment pairing PlotViewModel with the plot layout. It appears in MainViewModel's popup frame
 * with no back stack entry and adds no code of its own.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.ResourceLibrary;

namespace TaxiTabletUniversal.Droid.Views
{
    [MvxFragmentPresentation(
    typeof(MainViewModel),
    Resource.Id.content_popup_frame,
    addToBackStack: false)]
    public class PlotView : BaseFragmentView<PlotViewModel>
    {
        public PlotView() : base(Resource.Layout.plot_fragment_view)
        {
        }
    }
}
