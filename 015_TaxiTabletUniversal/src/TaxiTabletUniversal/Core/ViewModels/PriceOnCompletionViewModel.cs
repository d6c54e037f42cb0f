/*
 * Drives the price-on-completion step, where the driver edits the fare fields of the current job's
 * template before payment. Prepare, and any return of the app to the foreground, rebuild the field
 * list from the job; the list setter picks which number field the keypad edits. Field taps change
 * that selection, and keypad keys rewrite the selected field's value digit by digit. Continue
 * pushes the job's fixed price and extras to the devices and moves on to PaymentViewModel.
 * _SelectedNumberField is the shared state: keypad actions do nothing while it is null.
 */
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using MvvmCross.Commands;
using TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion.Fields;

namespace TaxiTabletUniversal.Core.ViewModels
{
    public class PriceOnCompletionViewModel : BasePaymentViewModel
    {
        public string RetrieveAccountDetailsText
        {
            get { return AppState.Language.Retrieve_Account_Details; }
        }

        public string ContinueText
        {
            get { return AppState.Language.Continue; }
        }

        public string SubtotalText
        {
            get { return AppState.Language.Subtotal; }
        }

        public IList<KeypadObject> KeypadItems { get; private set; }
        public IList<KeypadObject> PhoneKeypadItems { get; private set; }

        /// <summary>
        /// The only field the keypad actions change; null hides the number pad.
        /// </summary>
        private NumberField _SelectedNumberField;

        private List<Field> _PocFieldList = new List<Field>();

        /// <summary>
        /// Assigning a list subscribes to each field's ValueChanged and resets selection. The first
        /// user-modifiable number field is selected, but a later modifiable field with id "TL" or
        /// "Tolls" (any case) takes the selection from it. For example, editable fields Fare,
        /// Extras, Tolls leave Tolls selected; with no editable number field nothing is selected
        /// and the pad is hidden.
        /// </summary>
        public List<Field> PocFieldList
        {
            get { return _PocFieldList; }
            set
            {
                _PocFieldList = value;

                NumberField defaultSelectedField = null;
                foreach (var @field in _PocFieldList)
                {
                    @field.ValueChanged += Field_ValueChanged;
                    if (@field is NumberField numberField)
                    {
                        numberField.IsSelected = false;
                        if (numberField.IsUserModifyPermitted)
                        {
                            if (defaultSelectedField == null)
                            {
                                numberField.IsSelected = true;
                                defaultSelectedField = numberField;
                            }
                            else if (string.Equals(numberField.Id, "TL", StringComparison.OrdinalIgnoreCase) ||
                                     string.Equals(numberField.Id, "Tolls", StringComparison.OrdinalIgnoreCase))
                            {
                                defaultSelectedField.IsSelected = false;
                                numberField.IsSelected = true;
                                defaultSelectedField = numberField;
                            }
                        }
                    }
                }

                _SelectedNumberField = defaultSelectedField;

                RaiseAllPropertiesChanged();
            }
        }

        private string _SelectedFieldLabel;

        public string SelectedFieldLabel
        {
            get { return _SelectedFieldLabel; } 
            set
            {
                _SelectedFieldLabel = value;
                RaisePropertyChanged(() => SelectedFieldLabel);
            }
        }

        private string _SelectedFieldValue;

        public string SelectedFieldValue
        {
            get { return _SelectedFieldValue; }
            set
            {
                _SelectedFieldValue = value;
                RaisePropertyChanged(() => SelectedFieldValue);
            }
        }

        /// <summary>
        /// Tied to the selection rather than stored, so it changes whenever _SelectedNumberField
        /// does.
        /// </summary>
        public bool IsNumberPadVisible
        {
            get { return _SelectedNumberField != null; } 
        }

        public PriceOnCompletionViewModel()
        {
            KeypadItems = KeypadObject.CreateIntegerKeypadArray(KeypadDecimalAction, KeypadBackspaceAction, KeypadClearAction);

            // The phone keypad swaps the clear key for a backspace and a Continue key that acts
            // like the Continue button.
            var backspace = new KeypadObject("⇦", KeypadBackspaceAction, Color_DefaultButton);
            var continueButton = new KeypadObject(AppState.Language.Continue,
                () => { ContinueToPaymentCommand.Execute(null); }, Color_Confirm);
            PhoneKeypadItems = KeypadObject.CreateIntegerKeypadArray(KeypadDecimalAction, backspace, continueButton);
        }

        public override void Prepare()
        {
            base.Prepare();
            Initialize();
        }

        /// <summary>
        /// Needs a current job in payment state, otherwise payments are exited. A template whose
        /// IsAnyUserEditableFieldPresent is not true skips this screen and goes straight to
        /// PaymentViewModel.
        /// </summary>
        private void Initialize()
        {
            if (AppState.Jobs.TryGetCurrentJob(out JobData job) && job.IsInPaymentState)
            {
                if (job.POCTemplate.IsAnyUserEditableFieldPresent == true)
                {
                    // Fields flagged as decimal select are treated as option fields; when none of
                    // a field's options is checked, the last option becomes checked.
                    foreach (OptionField optionField in job.POCTemplate.Fields.Where(x => x.IsDecimalSelectField))
                    {
                        //Ensure there's always at least one option checked if options are available
                        if (optionField.Options.Count > 0)
                        {
                            if (!optionField.Options.Any(x => x.Checked))
                            {
                                optionField.Options.Last().Checked = true;
                            }
                        }
                    }
                    // Editable fields come first and special fields after them, so the default
                    // selection in the PocFieldList setter is taken from editable fields before
                    // special ones.
                    var working = new List<Field>(job.POCTemplate.EditablePocFieldList);
                    working.AddRange(job.POCTemplate.SpecialPocFieldList);
                    PocFieldList = working;
                }
                else
                {
                    AppState.PageNav.NavigateAsync<PaymentViewModel>();
                }
            }
            else
            {
                ExitPayments();
            }

            RaiseAllPropertiesChanged();
        }


        /// <summary>
        /// Coming back to the foreground rebuilds the list from the job, since the job may have
        /// changed while the app was hidden.
        /// </summary>
        protected override void NavigationSingleton_AppVisibilityChanged(object sender, bool isAppVisible)
        {
            base.NavigationSingleton_AppVisibilityChanged(sender, isAppVisible);

            if (isAppVisible)
            {
                Initialize();
            }
        }

        /// <summary>
        /// A change to any one field makes every field recompute its display values before all
        /// bindings refresh.
        /// </summary>
        private void Field_ValueChanged(object sender, EventArgs e)
        {
            foreach (var field in PocFieldList)
            {
                field.UpdateDisplayFields();
            }

            RaiseAllPropertiesChanged();
        }


        /// <summary>
        /// Each read of the property builds a new command. Without a current job it still navigates
        /// to payment but sends nothing to the devices. A fixed price is the flag fall plus the
        /// fare, e.g. 350 + 2000 = 2350 cents.
        /// </summary>
        public ICommand ContinueToPaymentCommand =>
            new MvxCommand(() =>
            {
                if (AppState.Jobs.TryGetCurrentJob(out JobData job))
                {
                    if (AppState.CityFleetSettings.NoAdvancedAccounts && job.HasAccountNameOrNumber)
                        job.AddFakeAccountPayment();

                    if (job.IsFixedPriceEdited)
                        AppState.Devices.SetFixedPrice(job.FlagFallCents + job.FareCents);

                    AppState.Devices.SetExtras(job.ItemizedExtrasCents);
                }
                AppState.PageNav.NavigateAsync<PaymentViewModel>();
            });

        /// <summary>
        /// Toggles the account: a pending account is removed, otherwise the account page opens to
        /// choose one.
        /// </summary>
        public virtual ICommand AccountCommand => new MvxCommand(() =>
        {
            if (AppState.Jobs.TryGetCurrentJob(out JobData job) && job.IsAccountPending)
            {
                job.RemovePendingAccount();
            }
            else
            {
                AppState.PageNav.NavigateAsync<AccountViewModel>();
            }

            RaiseAllPropertiesChanged();
        });

        /// <summary>
        /// Only user-modifiable number fields can be selected and other taps are ignored. The
        /// previous field is deselected before the new one is selected, so at most one field shows
        /// as selected.
        /// </summary>
        public ICommand PocFieldCommand => new MvxCommand<Field>((@field) =>
        {
            if (@field is NumberField numberField && numberField.IsUserModifyPermitted)
            {
                if (_SelectedNumberField != null)
                {
                    _SelectedNumberField.IsSelected = false;
                }
                numberField.IsSelected = true;
                _SelectedNumberField = numberField;
                SelectedFieldLabel = numberField.DisplayLabel;
                SelectedFieldValue = numberField.EditDisplayText;

                RaisePropertyChanged(() => IsNumberPadVisible);
            }
        });

        /// <summary>
        /// The key's parameter is parsed from its text, and anything that is not an integer is
        /// ignored.
        /// </summary>
        public ICommand NumberKeyCommand => new MvxCommand<object>((param) =>
        {
            if (int.TryParse(param.ToString(), out int value))
            {
                KeypadDecimalAction(value);
            }
        });

        public ICommand BackspaceCommand => new MvxCommand(() =>
        {
            KeypadBackspaceAction();
        });

        /// <summary>
        /// Shifts the existing digits one place left and puts the new digit in the last decimal
        /// place. With 2 decimal places and 1.23 entered, pressing 4 gives 1.23 × 10 + 4 / 100 =
        /// 12.34.
        /// </summary>
        private void KeypadDecimalAction(int value)
        {
            if (_SelectedNumberField is NumberField numberField)
            {

                //https://stackoverflow.com/questions/1726342/decimal-powerbase-exp-wrong
                //Math.Pow is causing roundoff problems (things like 6.3 having junk in the last digits, i.e. 6.300000003)
                decimal divisor = Convert.ToDecimal(Math.Pow(10, numberField.DecimalPlaces));
                numberField.Value = (numberField.UnroundedValue * 10M) + ((decimal)value / divisor);
                SelectedFieldValue = numberField.EditDisplayText;
            }
        }

        /// <summary>
        /// Drops the last digit by moving the decimal point, truncating and moving it back. With 2
        /// decimal places: 12.34 × 10 = 123.4, truncated to 123, then / 100 = 1.23. With 0 decimal
        /// places the multiplier is 0.1, so 123 becomes 12.
        /// </summary>
        private void KeypadBackspaceAction()
        {
            if (_SelectedNumberField is NumberField numberField)
            {
                int numerator = 10;
                decimal divisor = Convert.ToDecimal(Math.Pow(10, numberField.DecimalPlaces));
                decimal newDecimalMultiplier = divisor / numerator;
                numberField.Value = decimal.Truncate(numberField.UnroundedValue * newDecimalMultiplier) / divisor;

                SelectedFieldValue = numberField.EditDisplayText;
            }
        }

        /// <summary>
        /// Resets the selected field to zero but keeps it selected, so typing can start again at
        /// once.
        /// </summary>
        private void KeypadClearAction()
        {
            if (_SelectedNumberField is NumberField numberField)
            {
                numberField.Value = 0M;

                SelectedFieldValue = numberField.EditDisplayText;
            }
        }
    }
}
