using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ViewModels;
using TaxiTabletUniversal.Shared;
using Xamarin.Controls;

namespace TaxiTabletUniversal.Droid.Views
{
    /// <summary>
    /// No presentation attribute: an overlay declared as a fragment in MainView's layout, which
    /// MainViewModel shows and hides.
    /// </summary>
    public class DispatchRingLostView : BaseFragmentView<DispatchRingLostViewModel>
    {
        public DispatchRingLostView() : base(Resource.Layout.FragmentDispatchRingLost) { }
    }
}
