/*
 * Fragment inflating FragmentDispatchRingLost bound to DispatchRingLostViewModel. It carries no
 * presentation attribute and adds nothing to BaseFragmentView.
 */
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
    public class DispatchRingLostView : BaseFragmentView<DispatchRingLostViewModel>
    {
        public DispatchRingLostView() : base(Resource.Layout.FragmentDispatchRingLost) { }
    }
}
