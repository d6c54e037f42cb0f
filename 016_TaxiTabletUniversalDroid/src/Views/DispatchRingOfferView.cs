/*
 * Binds DispatchRingOfferViewModel to the DispatchOfferRingView layout through the shared base
 * fragment; it carries no presentation attribute and adds no code of its own.
 */
using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Droid.Views
{
    public class DispatchRingOfferView : BaseFragmentView<DispatchRingOfferViewModel>
    {
        public DispatchRingOfferView() : base(Resource.Layout.DispatchOfferRingView)
        {
        }
    }
}
