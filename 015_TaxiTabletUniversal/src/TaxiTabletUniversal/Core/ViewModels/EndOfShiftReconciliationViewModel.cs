using System.Windows.Input;

namespace TaxiTabletUniversal.Core.ViewModels;

/// <summary>
/// Represents a ViewModel for performing the end of shift reconciliation.
/// </summary>
public class EndOfShiftReconciliationViewModel : BasePageViewModel
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="EndOfShiftReconciliationViewModel"/> class.
    /// </summary>
    public EndOfShiftReconciliationViewModel()
    {

    }

    #endregion Constructors

    #region Properties
    // ---------------------------------------------------------------------
    // Display properties and commands that may generate property change notification
    // Bound to CrossView properties and commands
    // Normally invoked via CrossView
    // ---------------------------------------------------------------------

    // MvcCross call flow:
    // ViewModel constructor
    // Overrides.OnViewCreate
    // Overrides.OnCreate
    // Overrides.Prepare (called during creation)
    // -- MvxViewModelActivity.ViewModelSet (for Android)
    // -- MvxIosTouchViewController.ViewDidLoad (for iOS)
    // Overrides.ViewCreated (called after view is created)

    // Overridden Mvvmcross method that is called during creation
    public override void Prepare()
    {
        base.Prepare();
    }

    // Overridden method that is called when destroying the viewmodel
    public override void ViewDestroy(bool viewFinishing = true)
    {
        base.ViewDestroy(viewFinishing);
    }

    public string WouldYouLikeToRunText
    {
        get { return AppState.Language.Would_you_like_to_Run_End_of_Shift_Reconciliation_on_the_Payment_Terminal_Now; }
    }

    public string NotNowText
    {
        get { return AppState.Language.Not_now; }
    }

    public string YesText
    {
        get { return AppState.Language.Yes; }
    }

    public ICommand YesCommand
    {
        get
        {
            return new MvvmCross.Commands.MvxCommand(() =>
            {
                // The reconciliation is started before the app navigates to the driver's initial
                // view. Both Yes and No end on that same view.
                AppState.Devices.StartEndOfShiftReconciliation();
                // The navigation task is not awaited.
                AppState.PageNav.NavigateAsync(AppState.Vehicle.InitialViewModelType, true);
            });
        }
    }

    public ICommand NoCommand
    {
        get
        {
            return new MvvmCross.Commands.MvxCommand(() =>
            {
                // Go to driver home after answer 'No'
                AppState.PageNav.NavigateAsync(AppState.Vehicle.InitialViewModelType, true);
            });
        }
    }
    #endregion Properties
}
