/*
 * Lets the driver choose or type a pickup and a dropoff, looks up the fixed price for that pair in
 * the fleet's fixed price matrix, and shows it. Each change to Pickup or Dropoff, whether from the
 * pickers or the keypad, reruns the lookup and updates FixedPrice, which in turn refreshes the
 * price text and the confirm button. Confirm writes the price to the current job and Close
 * discards it; both start the soft meter when jobs allow it, then close the view.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Windows.Input;

namespace TaxiTabletUniversal.Core.ViewModels;

/// <summary>
/// Represents a ViewModel for the fixed price matrix.
/// </summary>
public class FixedPriceMatrixViewModel : BasePageViewModel
{
    /// <summary>
    /// Placeholder shown as the first entry of both lists and as the picker value; choosing it
    /// never changes Pickup or Dropoff.
    /// </summary>
    private const string DEFAULT_NOT_SET = "...";

    private decimal _FixedPrice;
    public decimal FixedPrice
    {
        get => _FixedPrice;
        set
        {
            _FixedPrice = value;
            RaisePropertyChanged(() => FixedPrice);
            RaisePropertyChanged(() => FixedPriceText);
            RaisePropertyChanged(() => IsConfirmButtonEnabled);
        }
    }

    private string _Dropoff = "";
    public string Pickup
    {
        get => _Pickup;
        set
        {
            _Pickup = value;
            // The lookup's success flag is discarded, so whatever it leaves in foundPrice becomes
            // FixedPrice; any price of zero or less blanks the price text and disables confirm.
            _ = AppState.CityFleetSettings.FixedPriceMatrix.TryGetFixedPrice(Pickup, Dropoff, out var foundPrice);
            // Set before Pickup is raised, so the price text and confirm state are already updated
            // when the view sees the new pickup.
            FixedPrice = foundPrice;
            RaisePropertyChanged(() => Pickup);
        }
    }

    private string _Pickup = "";
    public string Dropoff
    {
        get => _Dropoff;
        set
        {
            _Dropoff = value;
            _ = AppState.CityFleetSettings.FixedPriceMatrix.TryGetFixedPrice(Pickup, Dropoff, out var foundPrice);
            FixedPrice = foundPrice;
            RaisePropertyChanged(() => Dropoff);
        }
    }

    /// <summary>
    /// A single flag backs both selection properties, so exactly one of pickup or dropoff is the
    /// keypad's target at any time.
    /// </summary>
    private bool _IsPickupSelected = true;
    public bool IsPickupSelected
    {
        get => _IsPickupSelected;
        set
        {
            _IsPickupSelected = value;
            RaisePropertyChanged(() => IsPickupSelected);
            RaisePropertyChanged(() => IsDropoffSelected);
        }
    }
    public bool IsDropoffSelected
    {
        get => !_IsPickupSelected;
        set
        {
            _IsPickupSelected = !value;
            RaisePropertyChanged(() => IsPickupSelected);
            RaisePropertyChanged(() => IsDropoffSelected);
        }
    }

    /// <summary>
    /// Built once per instance from the matrix settings, with the placeholder in front.
    /// </summary>
    public ImmutableList<string> PickupList { get; } = AppState.CityFleetSettings.FixedPriceMatrix.Pickups.Prepend(DEFAULT_NOT_SET).ToImmutableList();
    public ImmutableList<string> DropoffList { get; } = AppState.CityFleetSettings.FixedPriceMatrix.Dropoffs.Prepend(DEFAULT_NOT_SET).ToImmutableList();

    public string SelectedPickup
    {
        // Always returns the placeholder, so after each change notification the picker shows the
        // placeholder again rather than the chosen place.
        get => DEFAULT_NOT_SET;
        set
        {
            // Null and the placeholder are ignored; for example, picking the placeholder leaves
            // the current Pickup and price untouched.
            if (value is not null and not DEFAULT_NOT_SET)
            {
                Pickup = value;
            }
            RaisePropertyChanged(() => SelectedPickup);
        }
    }

    public string SelectedDropoff
    {
        get => DEFAULT_NOT_SET;
        set
        {
            if (value is not null and not DEFAULT_NOT_SET)
            {
                Dropoff = value;
            }
            RaisePropertyChanged(() => SelectedDropoff);
        }
    }

    public string FixedPriceText
    {
        get
        {
            if (FixedPrice <= 0) return "";
            return Money.DecimalToCurrencyString(FixedPrice, AppState.CurrentCulture);
        }
    }

    public bool IsCloseButtonVisible => !AppState.CityFleetSettings.FixedPriceMatrix.IsRequired;

    public bool IsConfirmButtonEnabled => FixedPrice > 0;

    public IList<KeypadObject> KeypadItems { get; }

    public string FixedPriceLabel => AppState.Language.Fixed_Price;
    public string PickupLabel => AppState.Language.Pickup;
    public string DropoffLabel => AppState.Language.Drop_Off;

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="FixedPriceMatrixViewModel"/> class.
    /// </summary>
    public FixedPriceMatrixViewModel()
    {
        // Keypad edits go to whichever field is selected, and each keystroke runs that field's
        // setter, so the price is looked up again on every character.
        KeypadItems = KeypadObject.CreateAlphaNumericKeypad(
            getter: () => IsPickupSelected ? Pickup : Dropoff,
            setter: value =>
            {
                if (IsPickupSelected) Pickup = value;
                else Dropoff = value;
            }
        );
    }

    #endregion Constructors

    #region Properties

    // ---------------------------------------------------------------------
    // Anything relating to commands (including navigation) or raiseing property changed messages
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

    public override void Prepare()
    {
        base.Prepare();
    }

    public override void ViewDestroy(bool viewFinishing = true)
    {
        base.ViewDestroy(viewFinishing);
    }

    public ICommand SelectPickupCommand { get { return new MvvmCross.Commands.MvxCommand(() => IsPickupSelected = true); } }
    public ICommand SelectDropoffCommand { get { return new MvvmCross.Commands.MvxCommand(() => IsDropoffSelected = true); } }

    /// <summary>
    /// Gets the close command.
    /// </summary>
    public virtual ICommand CloseCommand
    {
        get
        {
            // No can-execute check, and concurrent runs are disallowed, so repeated taps while the
            // view is closing do not run it again.
            return new MvvmCross.Commands.MvxAsyncCommand(async () =>
            {
                if (AppState.Jobs.CanStartSoftMeter)
                {
                    AppState.SoftMeter.MeterOn();
                }

                await AppState.PageNav.CloseCurrentViewAsync(GetType());
            }, null, false);
        }
    }

    /// <summary>
    /// Gets the confirm command.
    /// </summary>
    public ICommand ConfirmCommand
    {
        get
        {
            return new MvvmCross.Commands.MvxAsyncCommand(async () =>
            {
                if (AppState.Jobs.CanStartSoftMeter)
                {
                    AppState.SoftMeter.MeterOn();
                }
                // The price is stored only when a current job exists; otherwise the view just
                // closes. The button is enabled only for a price above zero.
                if (AppState.Jobs.TryGetCurrentJob(out var jobData))
                {
                    jobData.DriverFixedPrice = FixedPrice;
                }

                await AppState.PageNav.CloseCurrentViewAsync(GetType());
            }, null, false);
        }
    }
    #endregion Properties
}
