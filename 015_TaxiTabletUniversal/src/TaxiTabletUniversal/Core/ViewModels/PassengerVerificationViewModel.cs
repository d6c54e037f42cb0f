/*
 * Asks for the passenger's verification code on a numeric keypad and starts the meter once the
 * code matches the current job's code. The keypad writes VerificationCode, whose setter also
 * refreshes the Verify button's enabled state. Each time the view appears, the typed code and the
 * error message are cleared.
 */
using System.Collections.Generic;
using System.Windows.Input;
using MvvmCross.Commands;

namespace TaxiTabletUniversal.Core.ViewModels
{
    public class PassengerVerificationViewModel : BasePageViewModel
    {
        #region Keypad
        public IList<KeypadObject> KeypadItems { get; private set; }
        #endregion

        #region Texts
        public string InstructionText => AppState.Language.Enter_Passenger_Verification_Code_to_proceed;
        public string VerificationCodeLabel => AppState.Language.Verification_Code;
        public string VerifyText => AppState.Language.Verify;

        private string _VerificationCode = string.Empty;
        /// <summary>
        /// Also raises IsVerifyButtonEnabled, because that flag is derived from this text and has
        /// no setter of its own.
        /// </summary>
        public string VerificationCode
        {
            get => _VerificationCode;
            set
            {
                _VerificationCode = value;
                RaisePropertyChanged(() => VerificationCode);
                RaisePropertyChanged(() => IsVerifyButtonEnabled);
            }
        }

        private string _ErrorMessage = string.Empty;
        public string ErrorMessage
        {
            get => _ErrorMessage;
            set
            {
                _ErrorMessage = value;
                RaisePropertyChanged(() => ErrorMessage);
            }
        }

        #endregion

        #region Enables
        public bool IsVerifyButtonEnabled => !string.IsNullOrWhiteSpace(VerificationCode);
        #endregion


        #region Constructor
        public PassengerVerificationViewModel()
        {
            KeypadItems = KeypadObject.CreateIntegerKeypad(
                getter: () => VerificationCode,
                setter: (value) => VerificationCode = value);
        }
        #endregion


        #region ViewAppeared
        public override void ViewAppeared()
        {
            base.ViewAppeared();

            VerificationCode = string.Empty;
            ErrorMessage = string.Empty;
        }
        #endregion

        #region Commands
        public ICommand VerifyCommand => new MvxAsyncCommand(async () =>
        {
            // This fails both when there is no current job and when the typed code differs; the
            // check is exact string equality.
            if (AppState.Jobs.TryGetCurrentJob(out JobData job) && job.JobPacket.VerificationCode == VerificationCode)
            {
                // The page is closed before the meter starts, so StartMeter runs only after the
                // verification page has gone.
                await AppState.PageNav.CloseCurrentViewAsync(GetType());
                StartMeter();
            }
            else
            {
                // Clears the entry so the whole code is typed again beneath the error.
                VerificationCode = string.Empty;
                ErrorMessage = AppState.Language.Invalid_Verification_Code;
            }
        });
        #endregion
    }
}
