using Android.OS;

using MvvmCross.Platforms.Android.Presenters.Attributes;

using TaxiTabletUniversal.Core.ViewModels;

using Android.Content;
using Android.App;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;

using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.State;

namespace TaxiTabletUniversal.Droid.Views
{
    /// <summary>
    /// Replaces the content frame without a back stack entry; the map and plot behaviour live in
    /// the layout and view model.
    /// </summary>
    [MvxFragmentPresentation(typeof(MainViewModel), Resource.Id.Content,
            addToBackStack: false)]
    public class PlotView : BaseFragmentView<PlotViewModel>
    {
        public PlotView() : base(Resource.Layout.PlotView)
        {
        }
    }
}
