using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using TaxiTabletUniversal.Core.State;

namespace TaxiTabletUniversal.Core.ViewModels;

/// <summary>
/// Represents a ViewModel for setting a driver fixed price.
/// </summary>
public class DriverFixedPriceViewModel : BasePageViewModel
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="DriverFixedPriceViewModel"/> class.
    /// </summary>
    public DriverFixedPriceViewModel()
    {
        // Subscribe to payment status events
        AppState.Jobs.PaymentStatusUpdated += Jobs_PaymentStatusUpdated;

        // CurrencyField object
        _DriverPriceField = new Core.ClientProtocol.PriceOnCompletion.Fields.CurrencyField
        {
            DecimalPlaces = AppState.CityFleetSettings.CurrencyFieldsDecimalDigits,
        };

        // Keypad items
        KeypadItems = KeypadObject.CreateIntegerKeypadArray(
            value =>
            {
                // Each key press shifts the entered amount one place left and adds the new digit
                // at the lowest decimal place. With 2 decimal places the divisor is 100, so 1.23
                // followed by key 4 gives 12.30 + 0.04 = 12.34.
                decimal divisor = Convert.ToDecimal(Math.Pow(10, _DriverPriceField.DecimalPlaces));
                _DriverPriceField.Value = _DriverPriceField.UnroundedValue * 10 + value / divisor;
                DriverPrice = _DriverPriceField.EditDisplayText;
            },
            () =>
            {
                // Backspace drops the lowest decimal digit by shifting the amount one place right.
                // With 2 decimal places c10 is 10, so 12.34 * 10 = 123.4, truncated to 123, and
                // 123 / 100 gives 1.23.
                decimal divisor = Convert.ToDecimal(Math.Pow(10, _DriverPriceField.DecimalPlaces));
                decimal c10 = divisor / 10;
                _DriverPriceField.Value = decimal.Truncate(_DriverPriceField.UnroundedValue * c10) / divisor; // Truncate to remove the last digit
                DriverPrice = _DriverPriceField.EditDisplayText;
            },
            () =>
            {
                // Clear sets the amount to zero and refreshes the edit text that the view shows.
                _DriverPriceField.Value = 0;
                DriverPrice = _DriverPriceField.EditDisplayText;
            }
        );

        // First view
        ShowAmountInput = true;

        // Pay options
        if (_PayItems.Count == 0)
        {
            // _PayItems is static and shared by every instance of this view model, so the two
            // options are added only on the first construction. Later instances reuse the same
            // list.
            _PayItems.Add(new PayItem((int)PayChoice.Now, PayNowText));
            _PayItems.Add(new PayItem((int)PayChoice.End, PayEndText));
            RaisePropertyChanged(() => PayItems);
        }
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

    // Overridden method called when view is appeared
    public override void ViewAppeared()
    {
        base.ViewAppeared();

        // The amount resets each time the view appears, so a value entered on an earlier visit
        // never carries over.
        _DriverPriceField.Value = 0;
        DriverPrice = _DriverPriceField.EditDisplayText;
    }

    private string _DriverPrice = "";
    public string DriverPrice
    {
        get { return _DriverPrice; }
        set
        {
            _DriverPrice = value;
            RaisePropertyChanged(() => DriverPrice);
        }
    }

    private readonly Core.ClientProtocol.PriceOnCompletion.Fields.CurrencyField _DriverPriceField;

    public IList<KeypadObject> KeypadItems { get; private set; }

    // Using driver's prepaid fare, show confirm amount button instead of next?
    public bool ShowConfirmAmountButton
    {
        get { return AppState.CityFleetSettings.IsDriverPrepaidFareEnabled; }
    }

    // Using driver's prepaid fare, show confirm button ?
    public bool ShowConfirmButton
    {
        get { return !ShowConfirmAmountButton; }
    }

    public string ConfirmAmountText
    {
        get { return AppState.Language.Confirm_Amount; }
    }

    // Show enter amount/price input?
    public bool ShowAmountInput { get; private set; }

    // Show selected pay option?
    public bool ShowPaymentChoice { get; private set; }

    public string FixedPriceText
    {
        get { return AppState.Language.Fixed_Price; }
    }

    public string FixedPriceAmountText
    {
        // This formats the stored Value in the current culture, unlike DriverPrice, which uses the
        // field's edit text.
        get { return Money.DecimalToCurrencyString(_DriverPriceField.Value, AppState.CurrentCulture); }
    }

    public string PayChoiceText
    {
        get { return AppState.Language.Ask_For_Payment; }
    }

    public string PayNowText
    {
        get { return AppState.Language.Pay_Now; }
    }

    public string PayEndText
    {
        get { return AppState.Language.Pay_End; }
    }

    // Pay options
    private static readonly ObservableCollection<PayItem> _PayItems = new ObservableCollection<PayItem>();
    public ObservableCollection<PayItem> PayItems
    {
        get { return _PayItems; }
    }

    // Selected pay option
    private int payChoiceId = (int)PayChoice.End;
    public PayItem SelectedPayItem
    {
        // If no item matches payChoiceId, a new Pay-at-end item is returned. Because PayItem
        // compares by Id, this item equals the listed one.
        get { return _PayItems.FirstOrDefault(x => x.Id == payChoiceId) ?? new PayItem((int)PayChoice.End, PayEndText); }
        set
        {
            // A null value throws here.
            payChoiceId = value.Id;
            RaisePropertyChanged(() => SelectedPayItem);
        }
    }

    /// <summary>
    /// The command does nothing when run.
    /// </summary>
    public ICommand DriverFixedPriceClick
    {
        get
        {
            return new MvvmCross.Commands.MvxCommand(() =>
            {
            });
        }
    }

    // On confirm button clicked
    public ICommand ConfirmCommand
    {
        get
        {
            return new MvvmCross.Commands.MvxCommand(() =>
            {
                SetDriverFixedPrice();
            });
        }
    }

    // On Cancel button clicked
    public ICommand CancelCommand
    {
        get
        {
            return new MvvmCross.Commands.MvxCommand(() =>
            {
                AppState.PageNav.CloseCurrentViewAsync(GetType());
            });
        }
    }

    // On amount keypad confirm amount button clicked
    public ICommand ConfirmAmountCommand
    {
        get
        {
            return new MvvmCross.Commands.MvxCommand(() =>
            {
                // This switches from the amount keypad to the pay-option step.
                // RaiseAllPropertiesChanged is needed because these properties have private
                // setters that raise no notification.
                ShowAmountInput = false;
                ShowPaymentChoice = true;
                RaiseAllPropertiesChanged();
            });
        }
    }

    // Back command
    public ICommand BackCommand
    {
        get
        {
            return new MvvmCross.Commands.MvxCommand(() =>
            {
                // Going back clears the amount, so the driver starts the amount entry again.
                ShowAmountInput = true;
                ShowPaymentChoice = false;
                _DriverPriceField.Value = 0;
                DriverPrice = _DriverPriceField.EditDisplayText;
                RaiseAllPropertiesChanged();
            });
        }
    }

    // On next button (selected pay option) clicked
    public ICommand NextCommand
    {
        get
        {
            return new MvvmCross.Commands.MvxCommand(() =>
            {
                // Only an explicit End choice counts as pay later. Now sends the driver to the
                // prepaid flow.
                SetDriverFixedPrice(SelectedPayItem.Id == (int)PayChoice.End);
            });
        }
    }
    #endregion Properties

    #region Methods

    // Set driver fixed price
    private void SetDriverFixedPrice(bool isPayLater = true)
    {
        // b is true when the vehicle is plotted in any way. The warning text differs depending on
        // whether setting the price will also deplot the vehicle.
        bool b = AppState.Vehicle.IsPlotted || AppState.Vehicle.IsRankPlotted || AppState.Vehicle.IsSoonToClearPlotted || AppState.Vehicle.IsUnrestrictiveForwardPlotted;
        bool showWarning = AppState.ConfigModules.VehicleSettings.MeterSettings.ShowDriverFixedPricePromptBeforeDeplot && (b || AppState.Vehicle.IsGpsWorkAvailable);
        if (showWarning)
        {
            var warningMessage = b ? AppState.Language.Warning_Setting_meter_fare_will_Deplot_and_make_you_unavailable_for_GPS_work : AppState.Language.Warning_Setting_meter_fare_will_make_you_unavailable_for_GPS_work;
            var responses = new Core.ClientProtocol.Payload.MessagePacket.MessageResponse[]
            {
                new(AppState.Language.Cancel, Color_DefaultButton, () => { }),
                new(AppState.Language.Confirm, Color_Confirm,  () => SetDriverPrice(_DriverPriceField.Value, isPayLater))
            };
            // When the warning shows, nothing changes unless the driver confirms. Cancel is a
            // no-op.
            AppState.Messages.DisplayImmediateNotification(warningMessage, "", responses, -1, null, PriorityMessageType.None);
        }
        else
        {
            SetDriverPrice(_DriverPriceField.Value, isPayLater);
        }
    }

    /// <summary>
    /// Setting a driver price first clears the vehicle's plot and GPS work availability, unless
    /// it is a prepaid fare of zero or less, which is refused.
    /// </summary>
    private void SetDriverPrice(decimal price, bool isPayLater)
    {
        string clearPlotReason = isPayLater ? "Set Driver Price" : "Set Prepaid Price";

        // A deplot request goes out only for a normal plot. The other plot kinds are cleared only
        // through ResetWorkAvailability.
        if (AppState.Vehicle.IsPlotted && (isPayLater || price > 0))
        {
            AppState.CommsUdp.SendDeplotRequest(Core.ClientProtocol.DeplotType.DriverFixedPrice);
        }

        if (isPayLater || price > 0) AppState.Vehicle.ResetWorkAvailability(VehicleState.WorkResetType.ClearPlotAndGps, clearPlotReason);

        if (isPayLater)
        {
            AppState.Vehicle.SetPendingDriverFixedPrice(price);
            AppState.PageNav.CloseCurrentViewAsync(GetType());
        }
        else
        {
            // A prepaid fare of zero or less is refused, and the vehicle stays plotted and
            // available. Pay-later prices are stored even when zero.
            if (price <= 0)
            {
                AppState.Messages.DisplayImmediateNotification(string.Empty, AppState.Language.Cannot_process_a_payment_amount_of + FixedPriceAmountText, -1, PriorityMessageType.None);
                AppState.PageNav.CloseCurrentViewAsync(GetType());
            }
            else
            {
                AppState.Vehicle.SetPrepaidFixedPrice(price);
                // The softmeter is started with the field's current Value, which is the same as
                // price on every path through this class.
                AppState.PrepaidSoftmeter.PrepaidFareStarted(_DriverPriceField.Value);
                AppState.PageNav.NavigateAsync<ViewModels.PrepaymentViewModel>(true);
            }
        }
    }
    #endregion Methods

    #region "Internal structures"
    /// <summary>
    /// Pay option shown in the list. Equality and hash code use only Id, so the description text
    /// plays no part in matching.
    /// </summary>
    public class PayItem
    {
        public int Id { get; private set; }
        public string Description { get; private set; }

        // Constructor
        public PayItem(int id, string description)
        {
            Id = id;
            Description = description;
        }

        // Overridden Equality test
        public override bool Equals(object obj)
        {
            return (obj as PayItem)?.Id == Id;
        }

        // Overridden HashCode
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
    }

    // Selected payment options: Now / End
    public enum PayChoice
    {
        Now,
        End,
    }
    #endregion "Internal structures"

    #region Event Handlers
    /// <summary>
    /// When a prepayment completes, this opens the job view and then turns the meter on. The view
    /// model stays subscribed, because the handler is never removed here.
    /// </summary>
    private void Jobs_PaymentStatusUpdated(object sender, (JobState.PaymentStatusTypes PaymentStatus, PaymentDetails PaymentDetails, string PaymentMessage) e)
    {
        // Handle prepaid payment completed
        // Go to softmeter after prpeaid completed by driver
        if (e.PaymentStatus == JobState.PaymentStatusTypes.PrepaymentCompleted)
        {
            // The task is not awaited, so any exception from the navigation goes unobserved.
            _ = NavigateToSoftmeterViewAsync();
        }
    }

    // Navigate to softmeter view after prepayment complete
    private async Task NavigateToSoftmeterViewAsync()
    {
        // The meter is turned on only after the navigation finishes.
        await AppState.PageNav.NavigateAsync<ViewModels.JobViewModel>(false);

        AppState.SoftMeter.MeterOn();
    }
    #endregion
}
