using TaxiTabletUniversal.Core.Analytics.Enums;
using TaxiTabletUniversal.Core.Messages;
using TaxiTabletUniversal.Core.Navigation;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Format;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.ViewModels
{
    /// <summary>
    /// Shared base for dialog view models; it currently adds nothing to BaseViewModel.
    /// </summary>
    public abstract class BaseDialogViewModel : BaseViewModel
    {
        protected BaseDialogViewModel() : base()
        {
        }
    }
}
