/*
 * Abstract base for dialog view models, adding nothing to BaseViewModel beyond a protected
 * constructor.
 */
using TaxiTabletUniversal.Core.Analytics.Enums;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.ViewModels
{
    public abstract class BaseDialogViewModel : BaseViewModel
    {
        protected BaseDialogViewModel() : base()
        {
        }
    }
}
