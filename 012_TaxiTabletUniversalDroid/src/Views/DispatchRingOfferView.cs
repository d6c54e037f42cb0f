/*
 * Fragment screen for DispatchRingOfferViewModel, built on BaseFragmentView with its layout id and
 * carrying no presentation attribute.
 */
using Android.OS;

using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Droid.Views
{
    public class DispatchRingOfferView : BaseFragmentView<DispatchRingOfferViewModel>
    {
        public DispatchRingOfferView() : base(Resource.Layout.DispatchRingOfferView)
        {
        }
    }
}
