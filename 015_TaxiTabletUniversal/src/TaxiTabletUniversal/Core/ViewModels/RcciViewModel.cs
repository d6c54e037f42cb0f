/*
 * Runs the page where the driver types the security code for a pre-authorized card on the current
 * job. The keypad writes digits into RcciSecurityCode, and VerifyCommand compares the code with
 * the one in the job packet. Failures are counted on the job itself, and ErrorMessage shows three
 * minus that count as attempts left. With no current job awaiting verification, the page removes
 * every instance of itself from the back stack. That happens on appearing, on a job change, after
 * success and after the last failure. RemoveRcciCommand drops the card after a confirmation
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol;
using MvvmCross.ViewModels;
using System.Windows.Input;
using MvvmCross.Commands;
using TaxiTabletUniversal.Core.State;
using static TaxiTabletUniversal.Core.ClientProtocol.Payload.MessagePacket;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.ViewModels
{
    public class RcciViewModel : BasePageViewModel
    {
        private string _ErrorMessage;

        private string _RcciSecurityCode;

        public string EnterSecurityCodeText { get { return AppState.Language.Enter_Security_Code; } }

        public string RemoveCardText { get { return AppState.Language.Remove_Card; } }

        public string VerifyText { get { return AppState.Language.Verify; } }

        public IList<KeyPadObject> KeypadItems { get; private set; }

        public string RcciSecurityCode
        {
            get { return _RcciSecurityCode; }
            set
            {
                _RcciSecurityCode = value;
                RaisePropertyChanged(() => RcciSecurityCode);
            }
        }

        public string ErrorMessage
        {
            get
            {
                return _ErrorMessage;
            }
            set
            {
                _ErrorMessage = value;
                RaisePropertyChanged(() => ErrorMessage);
            }
        }

        public RcciViewModel()
        {
            // The keypad reads and writes the code through these delegates, so each key press goes
            // through the setter and raises the change.
            KeypadItems = KeyPadObject.CreateIntegerKeypad(() => RcciSecurityCode, str => RcciSecurityCode = str);
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();

            JobData currentJob;
            if (AppState.Jobs.TryGetCurrentJob(out currentJob) && currentJob.IsRcciAwaitingVerification == true)
            {
                // Clears any code left from an earlier visit. For example, with one failed attempt
                // recorded, the message starts with 2.
                RcciSecurityCode = "";

                int attemptsRemaining = 3 - currentJob.RcciFailedVerificationAttempts;
                ErrorMessage = $"{attemptsRemaining}" + AppState.Language.attempts_remaining;
            }
            else
            {
                AppState.PageNav.RemoveAllInstancesFromBackStackAsync(GetType());
            }
        }

        protected override void JobState_CurrentJobChanged(object sender, JobState.JobChangeData jobChangeData)
        {
            base.JobState_CurrentJobChanged(sender, jobChangeData);

            JobData currentJob = jobChangeData.Job;
            if (currentJob == null || currentJob.IsRcciAwaitingVerification == false)
            {
                AppState.PageNav.RemoveAllInstancesFromBackStackAsync(GetType());
            }
            else
            {
                // Clamped at zero, so a job with four recorded failures shows 0 rather than −1.
                int attemptsRemaining = Math.Max(0, 3 - currentJob.RcciFailedVerificationAttempts);
                ErrorMessage = $"{attemptsRemaining}" + AppState.Language.attempts_remaining;
            }
        }

        /// <summary>
        /// The property is expression-bodied, so each read creates a new command object.
        /// </summary>
        public ICommand VerifyCommand => new MvxCommand(() =>
        {
            // Blank or whitespace-only input is rejected before the job is looked up and does not
            // use an attempt.
            if (string.IsNullOrWhiteSpace(RcciSecurityCode))
            {
                ErrorMessage = AppState.Language.Security_code_is_required + "";
            }
            else if (AppState.Jobs.TryGetCurrentJob(out JobData activeJobWithAwaitingVerification) == true && activeJobWithAwaitingVerification.JobPacket.RCCISecurityCode == RcciSecurityCode)
            {
                // The entered code must equal the packet's code exactly, character for character.
                // On a match the job is marked as verified by the user and the page closes.
                activeJobWithAwaitingVerification.IsRcciSecurityCodeVerifiedByUser = true;

                AppState.PageNav.RemoveAllInstancesFromBackStackAsync(GetType());
            }
            else if (activeJobWithAwaitingVerification == null)
            {
                // With no current job there is nothing to verify, so the page just closes.
                AppState.PageNav.RemoveAllInstancesFromBackStackAsync(GetType());
            }
            else
            {
                // This branch is reached only with a current job whose code did not match.
                RcciSecurityCode = "";
                // The count is kept on the job, so it survives leaving and reopening this page.
                // For example, the second failure shows 1 attempt remaining.
                activeJobWithAwaitingVerification.RcciFailedVerificationAttempts++;
                ErrorMessage = $"{AppState.Language.Invalid_Security_Code} {3 - activeJobWithAwaitingVerification.RcciFailedVerificationAttempts}{AppState.Language.attempts_remaining}";

                // Checked after the increment, so the attempt that uses up the last try closes the
                // page and tells the driver to use another payment. It also sends the failure
                // notification over CommsUdp with the job index and number.
                if (activeJobWithAwaitingVerification.IsRcciAwaitingVerification == false)
                {
                    AppState.PageNav.RemoveAllInstancesFromBackStackAsync(GetType());

                    AppState.Messages.DisplayImmediateNotification("", AppState.Language.You_have_used_up_your_verification_attempts_Please_use_another_form_of_payment);

                    AppState.CommsUdp.SendRCCISecurityCodeValidationFailureNotification(activeJobWithAwaitingVerification.JobIndex, activeJobWithAwaitingVerification.JobNumber);
                }
            }
        });


        public ICommand RemoveRcciCommand => new MvxCommand(() =>
        {
            // The job is captured when the command runs, so Remove acts on that job even if the
            // current job changes while the dialog is open. Cancel does nothing.
            if (AppState.Jobs.TryGetCurrentJob(out JobData activeJobWithAwaitingVerification) == true)
            {
                MessageResponse[] responses = new[]
                {
                    new MessageResponse(AppState.Language.Cancel, Color_DefaultButton, () => {}),
                    new MessageResponse(AppState.Language.Remove, Color_AlertCritical, () =>
                    {
                        activeJobWithAwaitingVerification.RemoveRcci();
                        AppState.PageNav.RemoveAllInstancesFromBackStackAsync(GetType());
                    }),
                };

                AppState.Messages.DisplayImmediateNotification(
                    AppState.Language.Remove_PreAuthenticated_Credit_Card,
                    AppState.Language.You_will_not_be_able_to_reverify_the_preauthorized_card_if_you_continue,
                    responses);
            }
        });
    }
}
