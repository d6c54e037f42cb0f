/*
 * Drives the account-entry page for the current job. The on-screen keypad edits AccountNumber. The
 * validate command checks that number and the current job, then passes the number, along with any
 * fields dispatch last asked for, to the job. Between Prepare and ViewDestroy the page listens for
 * required-field updates from the UDP comms. When the base raises account swipe details that are
 * not null, the page takes itself off the back stack.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using MvvmCross.Commands;

namespace TaxiTabletUniversal.Core.ViewModels
{
    /// <summary>
    /// Account entry for the current job: the driver keys an account number, dispatch validates
    /// the account swipe, asks for any further fields, and the account becomes the job's pending
    /// payment. Validation errors are shown by the base page.
    /// </summary>
    public class AccountViewModel : BasePageViewModel
    {
        private string _AccountNumber = "";
        private string _ErrorMessage = "";
        private IList<AccountFieldMetaData> _RequiredFields = new List<AccountFieldMetaData>();

        public string AccountText => AppState.Language.Account;
        public string ValidateAccountText => AppState.Language.Validate_Account;

        public IList<KeypadObject> KeypadItems { get; }

        public AccountViewModel()
        {
            // The keypad reads and writes through the AccountNumber property, so every key press
            // goes through its trimming and change notification.
            KeypadItems = KeypadObject.CreateAlphaNumericKeypad(() => AccountNumber, value => AccountNumber = value);
        }

        public string AccountNumber
        {
            get => _AccountNumber;
            set
            {
                // Null becomes an empty string and outer spaces are dropped, so " 12 " is stored
                // as "12".
                _AccountNumber = value?.Trim() ?? "";
                RaisePropertyChanged(() => AccountNumber);
            }
        }

        public string ErrorMessage
        {
            get => _ErrorMessage;
            private set
            {
                _ErrorMessage = value;
                RaisePropertyChanged(() => ErrorMessage);
            }
        }

        /// <summary>
        /// Fields dispatch asked for on the last validation; they go out with the next one.
        /// </summary>
        public IList<AccountFieldMetaData> RequiredFields
        {
            get => _RequiredFields;
            private set
            {
                _RequiredFields = value;
                RaisePropertyChanged(() => RequiredFields);
                // AreRequiredFieldsVisible is computed from the list, so it needs its own
                // notification whenever the list is replaced.
                RaisePropertyChanged(() => AreRequiredFieldsVisible);
            }
        }

        public bool AreRequiredFieldsVisible => RequiredFields.Count > 0;

        public override void Prepare()
        {
            base.Prepare();
            // Prepare clears all entry state so the page always opens blank.
            AccountNumber = string.Empty;
            ErrorMessage = string.Empty;
            RequiredFields = new List<AccountFieldMetaData>();
            // This subscription is paired with the removal in ViewDestroy, so updates only reach
            // the page while it is shown.
            AppState.CommsUdp.CardSwipeRequiredFieldsUpdated += CommsUdp_CardSwipeRequiredFieldsUpdated;
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
            AppState.CommsUdp.CardSwipeRequiredFieldsUpdated -= CommsUdp_CardSwipeRequiredFieldsUpdated;
        }

        public ICommand ValidateAccountCommand => new MvxCommand(() =>
        {
            // Because the setter trims, a number keyed as spaces alone is already empty here.
            if (string.IsNullOrWhiteSpace(AccountNumber))
            {
                ErrorMessage = AppState.Language.Account_number_missing;
            }
            else if (!AppState.Jobs.TryGetCurrentJob(out JobData job) || !job.CanAddAccount)
            {
                ErrorMessage = AppState.Language.Cannot_add_account_card_payment;
            }
            else
            {
                ErrorMessage = string.Empty;
                // The fields are sent only when dispatch asked for some; an empty list goes as
                // null.
                job.AddAccountSwipeData(AccountNumber, null, RequiredFields.Count > 0 ? RequiredFields.ToArray() : null);
            }
        });

        public ICommand CancelCommand => new MvxCommand(() =>
        {
            // Cancel leaves the page without changing the job.
            AppState.PageNav.RemoveAllInstancesFromBackStackAsync(GetType());
        });

        /// <summary>
        /// Dispatch accepted the account: the job now holds it, so the page closes.
        /// </summary>
        protected override void VehicleState_AccountCardSwipesUpdated(object sender, AccountPaymentDetails e)
        {
            base.VehicleState_AccountCardSwipesUpdated(sender, e);
            // A null detail set leaves the page open, so the driver can retry.
            if (e != null)
            {
                AppState.PageNav.RemoveAllInstancesFromBackStackAsync(GetType());
            }
        }

        private void CommsUdp_CardSwipeRequiredFieldsUpdated(object? sender, AccountFieldMetaData[] fields)
        {
            // A null array gives an empty list, which hides the required-field inputs.
            RequiredFields = fields?.ToList() ?? new List<AccountFieldMetaData>();
        }
    }
}
