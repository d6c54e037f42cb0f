using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Droid.Views
{
    /// <summary>
    /// No presentation attribute: an overlay declared as a fragment in MainView's layout, which
    /// MainViewModel shows and hides.
    /// </summary>
    public class DispatchRingOfferView : BaseFragmentView<DispatchRingOfferViewModel>
    {
        public DispatchRingOfferView() : base(Resource.Layout.DispatchOfferRingView)
        {
        }
    }
}
