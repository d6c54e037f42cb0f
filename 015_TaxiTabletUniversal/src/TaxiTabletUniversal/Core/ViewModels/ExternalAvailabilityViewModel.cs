using System.Windows.Input;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using static TaxiTabletUniversal.Core.ClientProtocol.Payload.EventNotification;

namespace TaxiTabletUniversal.Core.ViewModels;

/// <summary>
/// Represents a ViewModel for setting the external availability.
/// </summary>
public class ExternalAvailabilityViewModel : BasePageViewModel
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="ExternalAvailabilityViewModel"/> class.
    /// </summary>
    public ExternalAvailabilityViewModel()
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

    // Called when an external availability status update is received from CAD
    public override void ExternalAvailabilityStatusChanged()
    {
        // Every label and every Can* flag depends on the vehicle's external state, so all bindings
        // are refreshed on each update.
        RaiseAllPropertiesChanged();
    }

    public string CurrentStatusText { get { return AppState.Language.Current_Status; } }

    public string AvailableText { get { return AppState.Language.Available; } }

    public string OffDutyText { get { return AppState.Language.Off_Duty; } }

    public string BreakText { get { return AppState.Language.Break; } } 

    public string ExternalAvailabilityStatusText
    {
        get
        {
            // The status is treated as a flags enum. "G" formatting joins the set flags with ", ",
            // and each part is split into spaced words.
            var capWords = AppState.Vehicle.ExternalSystemStatus.ToString("G").Split(',');

            for (int i = 0; i < capWords.Length; i++)
            {
                capWords[i] = StringParser.AddSpacesToCamelCaseString(capWords[i]);
            }

            return string.Join(",", capWords);
        }
    }

    public ICommand GoAvailableCommand
    {
        get
        {
            return new MvvmCross.Commands.MvxCommand(() =>
            {
                // The pending flag is set and the bindings are refreshed before the notification
                // is sent, so the buttons disable at once while the request is in flight.
                AppState.Vehicle.ExternalSystem_IsLoggingOn = true;
                RaiseAllPropertiesChanged();
                AppState.CommsUdp.SendEventNotification(EventType.ExternalAvailability, ActionType.Available);
            });
        }
    }

    public ICommand GoOnBreakCommand
    {
        get
        {
            return new MvvmCross.Commands.MvxCommand(() =>
            {
                AppState.Vehicle.ExternalSystem_IsRequestingBreak = true;
                RaiseAllPropertiesChanged();
                AppState.CommsUdp.SendEventNotification(EventType.ExternalAvailability, ActionType.Break);
            });
        }
    }

    public ICommand GoOffDutyCommand
    {
        get
        {
            return new MvvmCross.Commands.MvxCommand(() =>
            {
                AppState.Vehicle.ExternalSystem_IsLoggingOff = true;
                RaiseAllPropertiesChanged();
                AppState.CommsUdp.SendEventNotification(EventType.ExternalAvailability, ActionType.Unavailable);
            });
        }
    }

    public bool CanBecomeAvailable
    {
        get { 
            // Available can be chosen only when the vehicle is not already available and no break
            // or log-off request is pending.
            return !AppState.Vehicle.ExternalSystem_IsAvailable &&
            !AppState.Vehicle.ExternalSystem_IsRequestingBreak &&
            !AppState.Vehicle.ExternalSystem_IsLoggingOn &&
            !AppState.Vehicle.ExternalSystem_IsLoggingOff;
        }
    }

    public bool CanGoOffDuty
    {
        get { 
            // Off duty needs the vehicle to be available or on break, with no break or log-off
            // request pending.
            return (AppState.Vehicle.ExternalSystem_IsAvailable || 
                AppState.Vehicle.ExternalSystem_IsOnBreak) &&
                !AppState.Vehicle.ExternalSystem_IsRequestingBreak &&
                !AppState.Vehicle.ExternalSystem_IsLoggingOn &&
                !AppState.Vehicle.ExternalSystem_IsLoggingOff;}
    }

    public bool CanGoOnBreak
    {
        get { 
            // A break can be requested only while the vehicle is available.
            return AppState.Vehicle.ExternalSystem_IsAvailable &&
                !AppState.Vehicle.ExternalSystem_IsRequestingBreak &&
                !AppState.Vehicle.ExternalSystem_IsLoggingOn &&
                !AppState.Vehicle.ExternalSystem_IsLoggingOff;}
    }

    #endregion Properties
}
