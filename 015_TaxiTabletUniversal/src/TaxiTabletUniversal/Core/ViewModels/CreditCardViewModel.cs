/*
 * Collects a manually keyed card number, a two-digit expiry month and year and a CVV through one
 * shared integer keypad, validates them, and hands a keyed credit-card payment to the current job.
 * The keypad reads and writes whichever field _SelectedField points at. The field-click commands
 * change that selection and re-raise every property so the selection highlights update.
 * ViewAppeared clears all four fields and selects the card number each time the page shows. Accept
 * runs Verify, which either starts the payment and removes this page from the back stack, or shows
 * the collected errors joined by newlines.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using TaxiTabletUniversal.Core.State;

namespace TaxiTabletUniversal.Core.ViewModels
{
    public class CreditCardViewModel : BasePageViewModel
    {
        public string CardNumberText
        {
            get
            {
                return AppState.Language.Card_Number;
            }
        }

        public string ExpirationText
        {
            get
            {
                return AppState.Language.Expiration_MMYY;
            }
        }

        public string AcceptText
        {
            get
            {
                return AppState.Language.Accept;
            }
        }

        private string _ErrorMessage;
        public string ErrorMessage
        {
            get
            {
                return _ErrorMessage;
            }
            set
            {
                _ErrorMessage = value;
                RaisePropertyChanged(() => this.ErrorMessage);
            }
        }

        private string _CardNumber;
        public string CardNumber
        {
            get
            {
                return _CardNumber;
            }
            set
            {
                _CardNumber = value;
                RaisePropertyChanged(() => this.CardNumber);
            }
        }

        private string _ExpirationMonth;
        public string ExpirationMonth
        {
            get
            {
                return _ExpirationMonth;
            }
            set
            {
                _ExpirationMonth = value;
                RaisePropertyChanged(() => this.ExpirationMonth);
            }
        }

        private string _ExpirationYear;
        public string ExpirationYear
        {
            get
            {
                return _ExpirationYear;
            }
            set
            {
                _ExpirationYear = value;
                RaisePropertyChanged(() => this.ExpirationYear);
            }
        }

        private string _CVV;
        public string CVV
        {
            get
            {
                return _CVV;
            }
            set
            {
                _CVV = value;
                RaisePropertyChanged(() => this.CVV);
            }
        }



        /// <summary>
        /// Reads only the manual authorization service setting; Verify still waives the CVV for
        /// card numbers in the ride-card BIN range.
        /// </summary>
        public bool IsCvvRequired => AppState.CityFleetSettings.ManualAuthorizationService.IsManualEntryCvvRequired;
        /// <summary>
        /// The expiry inputs are shown when either the manual or the ride-card authorization
        /// service supports card expiry; when both are left blank, Verify falls back to month 1 and
        /// year 99.
        /// </summary>
        public bool IsExpiryVisible => AppState.CityFleetSettings.ManualAuthorizationService.IsCardExpirySupported ||
            AppState.CityFleetSettings.RideCardAuthorizationService.IsCardExpirySupported;

        public IList<KeypadObject> KeypadItems { get; private set; }

        /// <summary>
        /// Names the four inputs the shared keypad can target; the value held in _SelectedField
        /// decides which property the keypad getter and setter touch.
        /// </summary>
        private enum SelectedFieldType
        {
            CardNumber,
            ExpirationMonth,
            ExpirationYear,
            CVV
        }

        public bool IsCardNumberSelected
        {
            get
            {
                return this._SelectedField == SelectedFieldType.CardNumber;
            }
        }

        public bool IsExpirationMonthSelected
        {
            get
            {
                return this._SelectedField == SelectedFieldType.ExpirationMonth;
            }
        }

        public bool IsExpirationYearSelected
        {
            get
            {
                return this._SelectedField == SelectedFieldType.ExpirationYear;
            }
        }

        public bool IsCVVSelected
        {
            get
            {
                return this._SelectedField == SelectedFieldType.CVV;
            }
        }

        /// <summary>
        /// Starts as CardNumber, the first enum value, until ViewAppeared or one of the click
        /// commands assigns it.
        /// </summary>
        private SelectedFieldType _SelectedField;

        public CreditCardViewModel()
        {
            // The getter hands the keypad the selected field's current text, with null turned into
            // "" so the keypad always starts from a string.
            this.KeypadItems = KeypadObject.CreateIntegerKeypad(getter: () =>
            {
                switch (this._SelectedField)
                {
                    case SelectedFieldType.CardNumber: return this.CardNumber ?? "";
                    case SelectedFieldType.ExpirationMonth: return this.ExpirationMonth ?? "";
                    case SelectedFieldType.ExpirationYear: return this.ExpirationYear ?? "";
                    case SelectedFieldType.CVV: return this.CVV ?? "";
                }

                return "";
            },
                setter: (value) =>
                {
                    // Each field has a length cap: 19 for the card number, 2 each for month and
                    // year, 4 for the CVV. A longer value is ignored, so the field keeps its
                    // previous text; for example, a third digit typed into a month of "12" leaves
                    // "12".
                    switch (this._SelectedField)
                    {
                        case SelectedFieldType.CardNumber:
                            if (value.Length <= 19)
                                this.CardNumber = value;
                            break;

                        case SelectedFieldType.ExpirationMonth:
                            if (value.Length <= 2)
                                this.ExpirationMonth = value;
                            break;

                        case SelectedFieldType.ExpirationYear:
                            if (value.Length <= 2)
                                this.ExpirationYear = value;
                            break;

                        case SelectedFieldType.CVV:
                            if (value.Length <= 4)
                                this.CVV = value;
                            break;
                    }
                });
        }

        public override void Prepare()
        {
            base.Prepare();
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();
            this.CardNumber = "";
            this.ExpirationMonth = "";
            this.ExpirationYear = "";
            this.CVV = "";
            // Puts keypad input back on the card number for every fresh visit to the page.
            this._SelectedField = SelectedFieldType.CardNumber;
        }

        protected override void JobState_PaymentStatusUpdated(object sender, ValueTuple<JobState.PaymentStatusTypes,
            PaymentDetails, string> e)
        {
            // Any payment status update removes this page from the back stack; the returned task
            // is not awaited.
            AppState.PageNav.RemoveAllInstancesFromBackStackAsync(this.GetType());
        }

        public ICommand CardNumberClick
        {
            get
            {
                return new MvvmCross.Commands.MvxAsyncCommand(execute: async () =>
                {
                    this._SelectedField = SelectedFieldType.CardNumber;
                    // The four Is...Selected flags are computed from _SelectedField and raise no
                    // notifications of their own, so raising every property is what makes the view
                    // re-read them.
                    await RaiseAllPropertiesChanged();
                });
            }
        }

        public ICommand ExpirationMonthClick
        {
            get
            {
                return new MvvmCross.Commands.MvxAsyncCommand(execute: async () =>
                {
                    this._SelectedField = SelectedFieldType.ExpirationMonth;
                    await RaiseAllPropertiesChanged();
                });
            }
        }

        public ICommand ExpirationYearClick
        {
            get
            {
                return new MvvmCross.Commands.MvxAsyncCommand(execute: async () =>
                {
                    this._SelectedField = SelectedFieldType.ExpirationYear;
                    await RaiseAllPropertiesChanged();
                });
            }
        }

        public ICommand CvvClick
        {
            get
            {
                return new MvvmCross.Commands.MvxAsyncCommand(execute: async () =>
                {
                    this._SelectedField = SelectedFieldType.CVV;
                    await RaiseAllPropertiesChanged();
                });
            }
        }

        public ICommand AcceptCommand
        {
            get
            {
                return new MvvmCross.Commands.MvxCommand(execute: () =>
                {
                    this.Verify();
                });
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return new MvvmCross.Commands.MvxAsyncCommand(execute: async () =>
                {
                    await AppState.PageNav.RemoveAllInstancesFromBackStackAsync(this.GetType());
                });
            }
        }

        /// <summary>
        /// Builds a list of localized errors for each field. Only when the list is empty does it
        /// check the expiry date and submit the payment. ErrorMessage is then set from whatever
        /// errors remain.
        /// </summary>
        private void Verify()
        {
            var errors = new List<string>();

            if (string.IsNullOrWhiteSpace(this.CardNumber))
            {
                errors.Add(AppState.Language.Card_Number_is_required);
            }

            // A blank month keeps the default of 1 and is not an error. A failed TryParse sets
            // month to 0, but an error is added in that case, so that value is never used.
            int month = 1;
            if (string.IsNullOrWhiteSpace(this.ExpirationMonth))
            {
            }
            else if (!int.TryParse(this.ExpirationMonth, out month))
            {
                errors.Add(AppState.Language.Invalid_expiration_month);
            }
            else if (month < 1 ||
                month > 12)
            {
                errors.Add(AppState.Language.Expiration_month_must_be_between_01_and_12);
            }

            // A blank year keeps the default of 99, which becomes 2099 in the expiry check, so a
            // blank expiry never counts as expired.
            int year = 99;
            if (string.IsNullOrWhiteSpace(this.ExpirationYear))
            {
            }
            else if (!int.TryParse(this.ExpirationYear, out year))
            {
                errors.Add(AppState.Language.Invalid_expiration_year);
            }
            else if (year < 0 ||
                year > 99)
            {
                errors.Add(AppState.Language.Expiration_Year_must_be_between_00_and_99);
            }

            // The CVV is demanded only when the setting requires it, the field is blank, and the
            // card number is outside the ride-card BIN range.
            if (this.IsCvvRequired &&
                string.IsNullOrWhiteSpace(this.CVV) &&
                !Core.Payment.AuthorizationService.IsRideCardBINRange(this.CardNumber))
            {
                errors.Add(AppState.Language.CVV_is_required);
            }

            // Validate sufficient fields filled
            if (errors.Count == 0)
            {
                //Validate Expiry DateTime isn't in the past
                var expiryDateTime = new DateTime(2000 + year, month, day: 1);

                // If expiry date is more than a month ago, show an error
                if (expiryDateTime < DateTime.Now.AddMonths(-1))
                {
                    // The expiry is the first day of month M, and it fails once that is earlier
                    // than one month before now. A card marked M/YY therefore passes until the
                    // first day of the month after M. The message shows the raw typed text as
                    // "MM/YY".
                    errors.Add(string.Format(AppState.Language.is_expired,
                        $"{this.ExpirationMonth}/{this.ExpirationYear}"));
                }
                else
                {
                    // Expiry year is stored as the two-digit value that was typed, not as 2000 +
                    // year.
                    var paymentDetails = new CreditCardPaymentDetails()
                    {
                        CardNumber = this._CardNumber,
                        ExpiryYear = year,
                        ExpiryMonth = month,
                        CVV = this.CVV,
                        EntryMethod = CreditCardPaymentDetails.EntryMethodType.Keyed
                    };
                    // Starts the payment immediately without awaiting it. The page is removed
                    // straight after, so payment outcomes arrive through
                    // JobState_PaymentStatusUpdated rather than here.
                    AppState.Jobs.SetPendingCreditCardOnCurrentJobAsync(paymentDetails, executePaymentImmediately: true)
                        .DoNotAwait();

                    AppState.PageNav.RemoveAllInstancesFromBackStackAsync(this.GetType());
                }
            }

            // This is always assigned, so a successful submit sets it to an empty string and
            // clears any earlier errors.
            this.ErrorMessage = string.Join(Environment.NewLine, errors);
        }
    }
}
