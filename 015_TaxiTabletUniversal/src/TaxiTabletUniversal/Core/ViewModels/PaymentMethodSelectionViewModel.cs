/*
 * Lets the driver choose a special payment method for the current job and enter an amount on a
 * numeric keypad, then adds that payment to the job and closes the page. The amount is held in a
 * CurrencyField with two decimal places, and the keypad shifts digits in from the right. Every
 * change copies the field's edit text to ChargeAmountText, whose setter refreshes the confirm
 * state, the amount's visibility and the button colour. Choosing a method runs
 * SelectSpecialPaymentMethodCommand, which either fills in the job's full share still due or sets
 * the amount to zero for typing.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Input;
using MvvmCross.Commands;
using TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion.Fields;
using TaxiTabletUniversal.Core.Entities;

namespace TaxiTabletUniversal.Core.ViewModels
{
    public class PaymentMethodSelectionViewModel : BasePageViewModel
    {
        private readonly CurrencyField _ChargeAmount;

        #region Keypad
        public IList<KeypadObject> KeypadItems { get; private set; }
        #endregion

        #region Payment Button
        /// <summary>
        /// Read from the current job on each access; with no current job the list is empty.
        /// </summary>
        public List<SpecialPaymentMethod> SpecialPaymentMethods
        {
            get => AppState.Jobs.TryGetCurrentJob(out var job) ? job.AvailableSpecialPaymentMethods : new List<SpecialPaymentMethod>();
        }
        #endregion

        #region Payment method selection

        public string AddPaymentMethodText => AppState.Language.Add_Payment_Method;

        #endregion

        #region Charge Amount

        private SpecialPaymentMethod _SelectedPaymentMethod;
        private bool _IsAmountEntryVisible = false;

        public string AmountText => AppState.Language.Amount;

        private string _ChargeAmountText = "";
        public string ChargeAmountText
        {
            get => _ChargeAmountText;
            set
            {
                _ChargeAmountText = value;
                RaisePropertyChanged(() => ChargeAmountText);
                RaisePropertyChanged(() => CanConfirm);
                RaisePropertyChanged(() => IsAmountVisible);
                RaisePropertyChanged(() => ConfirmButtonColor);
            }
        }

        /// <summary>
        /// Confirm needs a positive amount; whether a method is selected is checked in
        /// ConfirmCommand.
        /// </summary>
        public bool CanConfirm => _ChargeAmount.Value > 0;

        /// <summary>
        /// The amount stays visible when entry is hidden but a default has been filled in, as
        /// happens for a TSS payment.
        /// </summary>
        public bool IsAmountVisible => IsAmountEntryVisible || CanConfirm;

        /// <summary>
        /// Only a changed value applies the method's default amount, so selecting the same method
        /// again keeps the typed amount.
        /// </summary>
        public SpecialPaymentMethod SelectedSpecialPaymentMethod
        {
            get => _SelectedPaymentMethod;
            set
            {
                if (SelectedSpecialPaymentMethod != value)
                {
                    _SelectedPaymentMethod = value;
                    RaisePropertyChanged(() => SelectedSpecialPaymentMethod);
                    RaisePropertyChanged(() => IsAmountEntryVisible);
                    SelectSpecialPaymentMethodCommand();
                }
            }
        }
        public bool IsAmountEntryVisible 
        { 
            get => _IsAmountEntryVisible; 
            set 
            {
                _IsAmountEntryVisible = value;
                RaisePropertyChanged(() => IsAmountEntryVisible);
            }
        }

        public Color ConfirmButtonColor => CanConfirm ? Color_DarkGreen : Color_MidGreyBlue;
        #endregion
        public PaymentMethodSelectionViewModel()
        {
            _ChargeAmount = new CurrencyField()
            {
                DecimalPlaces = 2
            };

            //  Keypad
            // Charge Amount
            KeypadItems = KeypadObject.CreateIntegerKeypadArray(
            digitAction: (value) =>
            {
                // Digits enter from the right. With 2 decimal places the exponent is 100. Starting
                // from 0, the keys 5, 3 and 7 give 0.05, then 0.5 + 0.03 = 0.53, then 5.3 + 0.07 =
                // 5.37.
                var mathExponent = System.Convert.ToDecimal(System.Math.Pow(10, _ChargeAmount.DecimalPlaces));
                _ChargeAmount.Value = _ChargeAmount.UnroundedValue * 10 + ((decimal)value / mathExponent);
                ChargeAmountText = _ChargeAmount.EditDisplayText;
            },
            backspaceAction: () =>
            {
                var mathExponent = System.Convert.ToDecimal(System.Math.Pow(10, _ChargeAmount.DecimalPlaces));
                // Backspace drops the last digit. From 5.37 the chop factor is 10, so
                // Truncate(53.7) is 53, and 53 / 100 gives 0.53.
                var chopFactor = mathExponent / 10;
                _ChargeAmount.Value = System.Decimal.Truncate(_ChargeAmount.UnroundedValue * chopFactor) / mathExponent;
                ChargeAmountText = _ChargeAmount.EditDisplayText;
            },
            clearAction: () =>
            {
                _ChargeAmount.Value = 0;
                ChargeAmountText = _ChargeAmount.EditDisplayText;
            });
        }

        public override void Prepare() => base.Prepare();

        /// <summary>
        /// Every appearance starts with no method and a zero amount, and the field's MaxValue is
        /// set to the current job's share still due.
        /// </summary>
        public override void ViewAppeared()
        {
            base.ViewAppeared();
            // If a method was selected before, setting null runs the selection method, which
            // returns at once for null.
            SelectedSpecialPaymentMethod = null;
            _ChargeAmount.Value = 0;

            if (AppState.Jobs.TryGetCurrentJob(out JobData job))
            {
                _ChargeAmount.MaxValue = job.RemainderDue_Share;
            }

            ChargeAmountText = _ChargeAmount.EditDisplayText;
        }

        public override void ViewDestroy(bool viewFinishing = true)
            => base.ViewDestroy(viewFinishing);

        public void SelectSpecialPaymentMethodCommand()
        {
            if (SelectedSpecialPaymentMethod == null) { return; }

            switch (SelectedSpecialPaymentMethod.Type)
            {
                // TSS fills in the whole share still due and hides entry, so the amount cannot be
                // changed here; with no current job the amount is 0.
                case SpecialPaymentType.TSS:
                    // full default value
                    _ChargeAmount.Value = AppState.Jobs.TryGetCurrentJob(out JobData job) ? job.RemainderDue_Share : 0;
                    IsAmountEntryVisible = false;
                    break;
                case SpecialPaymentType.Subsidy:
                // Subsidy, EFT and every other type start at zero and show entry.
                case SpecialPaymentType.EFT:
                default:
                    // Zero default value
                    _ChargeAmount.Value = 0;
                    // Allow charge amount change
                    IsAmountEntryVisible = true;
                    break;
            }

            ChargeAmountText = _ChargeAmount.EditDisplayText;
        }

        #region Commands
        public ICommand ConfirmCommand => new MvxCommand(() =>
        {
            var paymentMethod = SelectedSpecialPaymentMethod;
            // Needs a method, a current job and a positive amount; if any is missing, nothing
            // happens and the page stays open.
            if (paymentMethod != null && AppState.Jobs.TryGetCurrentJob(out JobData job) && _ChargeAmount.Value > 0)
            {
                job.AddSpecialPayment(paymentMethod, _ChargeAmount.Value);
                AppState.PageNav.CloseCurrentViewAsync(GetType());
            }
        });

        public ICommand CancelCommand => new MvxCommand(() =>
        {
            AppState.PageNav.CloseCurrentViewAsync(GetType());
        });
        #endregion
    }
}
