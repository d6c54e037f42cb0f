/*
 * Fragment screen for DispatchRingLostViewModel, built on BaseFragmentView with its layout id and
 * carrying no presentation attribute.
 */
using Android.OS;

using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Droid.Views
{
    public class DispatchRingLostView : BaseFragmentView<DispatchRingLostViewModel>
    {
        public DispatchRingLostView() : base(Resource.Layout.DispatchRingLostView)
        {
        }
    }
}
