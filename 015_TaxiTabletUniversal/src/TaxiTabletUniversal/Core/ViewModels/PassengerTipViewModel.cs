/*
 * Lets the passenger pick a tip for the current job: one of three preset amounts, a custom amount
 * typed on a keypad, or no tip. It then starts a point-of-sale request for that tip. Each command
 * only records the choice in _SelectedType and then raises change notifications for every
 * property, because the colours, texts, totals and Confirm's enabled state are all computed from
 * that one field. When the current job changes, the handler clears the choice and reloads the
 * preset amounts, percentages and pre-tip total from the job's payment data. Confirm, and Cancel
 * outside custom mode, both hide the view through the job state.
 */
using MvvmCross.Commands;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Input;

namespace TaxiTabletUniversal.Core.ViewModels
{
    public class PassengerTipViewModel : BaseDialogViewModel
    {
        private readonly Color _DefaultColor = Color_DarkGrey;
        private readonly Color _SelectedColor = Color_BrandBlue;
        /// <summary>
        /// Which tip option is active; None means nothing has been chosen yet, and it is the only
        /// value that leaves Confirm disabled.
        /// </summary>
        private enum SelectedType
        {
            None,
            Low,
            Mid,
            High,
            Custom,
            NoTip
        }
        private SelectedType _SelectedType = SelectedType.None;

        #region Keypad
        public IList<KeypadObject> TipKeypadItems { get; private set; }
        #endregion

        #region Colors
        /// <summary>
        /// At most one of these five colours is the selected colour at a time, and none is while
        /// the choice is None.
        /// </summary>
        public Color TipLowColor => _SelectedType == SelectedType.Low ? _SelectedColor : _DefaultColor;
        public Color TipMidColor => _SelectedType == SelectedType.Mid ? _SelectedColor : _DefaultColor;
        public Color TipHighColor => _SelectedType == SelectedType.High ? _SelectedColor : _DefaultColor;
        public Color CustomTipColor => _SelectedType == SelectedType.Custom ? _SelectedColor : _DefaultColor;
        public Color NoTipColor => _SelectedType == SelectedType.NoTip ? _SelectedColor : _DefaultColor;
        #endregion

        #region Texts
        /// <summary>
        /// In custom mode the cancel button goes back to the preset menu instead of closing, so its
        /// caption changes to match what CancelCommand does.
        /// </summary>
        public string CancelText => _SelectedType == SelectedType.Custom ? "Tip Menu" : "Cancel";

        public string LowPercentageText { get; set; } = "";
        public string MidPercentageText { get; set; } = "";
        public string HighPercentageText { get; set; } = "";

        /// <summary>
        /// The tip added to the fare for the current choice; None and NoTip both give 0. Example:
        /// TotalExTip 20.00 with Mid at 3.00 gives TotalWithTip 23.00, while NoTip gives 20.00.
        /// </summary>
        private decimal SelectedTip => _SelectedType switch
        {
            SelectedType.None => 0,
            SelectedType.Low => LowAmount,
            SelectedType.Mid => MidAmount,
            SelectedType.High => HighAmount,
            SelectedType.Custom => CustomAmount,
            SelectedType.NoTip => 0,
            _ => 0,
        };
        public decimal TotalExTip { get; set; }
        public decimal TotalWithTip => TotalExTip + SelectedTip;

        public string TotalExTipText => Money.DecimalToCurrencyString(TotalExTip, AppState.CurrentCulture, false);
        public string LowAmountText => Money.DecimalToCurrencyString(LowAmount, AppState.CurrentCulture, false);
        public string MidAmountText => Money.DecimalToCurrencyString(MidAmount, AppState.CurrentCulture, false);
        public string HighAmountText => Money.DecimalToCurrencyString(HighAmount, AppState.CurrentCulture, false);
        public string CustomAmountText => Money.DecimalToCurrencyString(CustomAmount, AppState.CurrentCulture, false);

        public decimal LowAmount { get; set; }
        public decimal MidAmount { get; set; }
        public decimal HighAmount { get; set; }

        /// <summary>
        /// The keypad writes this on each key press; raising every property keeps CustomAmountText,
        /// TotalWithTip and InstructionsText in step with the typed value.
        /// </summary>
        public decimal CustomAmount
        {
            get => _CustomAmount;
            set
            {
                _CustomAmount = value;
                RaiseAllPropertiesChanged();
            }
        }
        private decimal _CustomAmount;

        /// <summary>
        /// Until an option is chosen this asks for one; after that it shows the total including the
        /// chosen tip, formatted in the current culture.
        /// </summary>
        public string InstructionsText => _SelectedType == SelectedType.None ? "Select a tip amount."
            : $"Total including tip: {Money.DecimalToCurrencyString(TotalWithTip, AppState.CurrentCulture, false)}\nPress Confirm to proceed to payment.";

        #endregion

        #region Visibilities
        public bool IsCustomTipSelected => _SelectedType == SelectedType.Custom;
        #endregion

        #region Enables
        public bool IsConfirmEnabled => _SelectedType != SelectedType.None;
        #endregion

        private JobData _Job = new JobData();


        #region Constructor
        public PassengerTipViewModel()
        {
            // The keypad reads and writes CustomAmount directly, using the fleet's configured
            // number of currency decimal places and its currency maximum.
            TipKeypadItems = KeypadObject.CreateDecimalCurrencyKeypad(
                getter: () => CustomAmount,
                setter: (value) => CustomAmount = value,
                decimalPlaces: AppState.CityFleetSettings.CurrencyFieldsDecimalDigits,
                maxValue: AppState.CityFleetSettings.CurrencyFieldsMaximum);

            // Keeps the dialog in step with whichever job becomes current.
            AppState.Jobs.CurrentJobChanged += Jobs_CurrentJobChanged;
        }
        #endregion

        #region SetJob
        /// <summary>
        /// The choice is cleared before CustomAmount is zeroed, so the notifications raised by that
        /// setter already see None. A null job or null payment data falls back to a new empty
        /// instance, and the amounts then take that instance's values.
        /// </summary>
        private void Jobs_CurrentJobChanged(object sender, State.JobState.JobChangeData e)
        {
            //Reset
            _SelectedType = SelectedType.None;
            CustomAmount = 0;

            //SetJob
            _Job = e.Job ?? new JobData();

            PaymentData result = _Job.GetPaymentData() ?? new PaymentData();
            LowAmount = result.TipLow;
            MidAmount = result.TipMid;
            HighAmount = result.TipHigh;
            LowPercentageText = $"{result.TipPercentLow}%";
            MidPercentageText = $"{result.TipPercentMid}%";
            HighPercentageText = $"{result.TipPercentHigh}%";
            TotalExTip = result.TotalPaymentDueExTip;

            // Needed because the preset amounts and percentage texts are auto-properties that
            // raise no notifications of their own.
            RaiseAllPropertiesChanged();
        }
        #endregion

        #region Commands
        public ICommand TipLowCommand => new MvxCommand(() =>
        {
            _SelectedType = SelectedType.Low;
            RaiseAllPropertiesChanged();
        });

        public ICommand TipMidCommand => new MvxCommand(() =>
        {
            _SelectedType = SelectedType.Mid;
            RaiseAllPropertiesChanged();
        });

        public ICommand TipHighCommand => new MvxCommand(() =>
        {
            _SelectedType = SelectedType.High;
            RaiseAllPropertiesChanged();
        });

        public ICommand CustomTipCommand => new MvxCommand(() =>
        {
            _SelectedType = SelectedType.Custom;
            RaiseAllPropertiesChanged();
        });

        public ICommand NoTipCommand => new MvxCommand(() =>
        {
            _SelectedType = SelectedType.NoTip;
            RaiseAllPropertiesChanged();
        });

        /// <summary>
        /// In custom mode this only leaves custom entry: it clears the typed amount and returns to
        /// no choice. Otherwise it closes the dialog without sending a tip.
        /// </summary>
        public ICommand CancelCommand => new MvxCommand(() =>
        {
            if (IsCustomTipSelected)
            {
                _SelectedType = SelectedType.None;
                CustomAmount = 0;
            }
            else
            {
                AppState.Jobs.HidePassengerTipView();
            }
            RaiseAllPropertiesChanged();
        });

        public ICommand ConfirmCommand => new MvxCommand(() =>
        {
            // Sends the chosen tip (0 for NoTip) together with the job captured at the last job
            // change.
            AppState.Devices.TryInitiatePointOfSaleRequest(_Job, SelectedTip);
            AppState.Jobs.HidePassengerTipView();
        });
        #endregion
    }
}
