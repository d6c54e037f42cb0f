/*
 * Runs a keypad screen where the user enters the security code for the current job's pending Rcci
 * or account payment. Each time the view appears or the current job changes, the job is read
 * again. The screen then either shows how many attempts are left or closes itself by removing its
 * page from the back stack. Verify checks the entered code against the code in the job packet for
 * whichever payment is pending. A match marks that payment as verified; a wrong code adds to its
 * failure count. Remove payment asks for confirmation, then drops the pending card or account and
 * closes the page.
 */
using MvvmCross.Commands;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Windows.Input;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using static TaxiTabletUniversal.Core.State.JobState;

namespace TaxiTabletUniversal.Core.ViewModels
{
    public class PaymentVerificationViewModel : BasePageViewModel
    {
        //Strings
        public string EnterSecurityCodeText => AppState.Language.Enter_Security_Code;
        /// <summary>
        /// Empty when there is no current job or neither payment is pending; Rcci wins if both
        /// flags are set, the same order used in the commands below.
        /// </summary>
        public string RemovePaymentText
        {
            get
            {
                string text = "";
                if (AppState.Jobs.TryGetCurrentJob(out JobData job))
                {
                    if(job.IsRcciAwaitingVerification) 
                    {
                        text = AppState.Language.Remove_Card;
                    }
                    else if(job.IsAccountAwaitingVerification)
                    {
                        text = AppState.Language.Remove_Account;
                    }
                }
                return text;
            }
        }
        public string VerifyText => AppState.Language.Verify;

        //Properties
        public IList<KeypadObject> KeypadItems { get; private set; }
        public string VerificationCode
        {
            get => _VerificationCode;
            set
            {
                _VerificationCode = value;
                RaisePropertyChanged(() => VerificationCode);
            }
        }
        public string ErrorMessage
        {
            get => _ErrorMessage;
            set
            {
                _ErrorMessage = value;
                RaisePropertyChanged(() => ErrorMessage);
            }
        }

        //Backing Fields
        string _ErrorMessage = "";
        string _VerificationCode = "";

        public PaymentVerificationViewModel()
        {
            // The keypad reads and writes VerificationCode through these delegates, so every key
            // press goes through the setter and raises PropertyChanged.
            KeypadItems = KeypadObject.CreateIntegerKeypad(() => VerificationCode, (value) => VerificationCode = value);
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();

            if (AppState.Jobs.TryGetCurrentJob(out JobData job) && job.IsPaymentAwaitingVerification)
            {
                // Clears any code left from an earlier visit before showing the attempts left.
                VerificationCode = "";
                // The Rcci counter is used whenever Rcci is pending, otherwise the account
                // counter.
                int failedAttempts = job.IsRcciAwaitingVerification ? job.RcciFailedVerificationAttempts : job.AccountFailedVerificationAttempts;
                int attemptsRemaining = 3 - failedAttempts; //The reason it is 3 attempts is because on the 3rd attempt, either the Account or card will be removed.
                // For example, one failed attempt gives "2" directly followed by the localized
                // suffix, with no separator between them.
                ErrorMessage = $"{attemptsRemaining}{AppState.Language.attempts_remaining}";
            }
            else
            {
                //No job is awaiting verfiication. Go back.
                AppState.PageNav.RemoveAllInstancesFromBackStackAsync(GetType());
            }
        }

        /// <summary>
        /// Runs after the base handling. It closes the page if the job is gone or nothing awaits
        /// verification any more; otherwise it refreshes the attempts message.
        /// </summary>
        protected override void JobState_CurrentJobChanged(object sender, JobChangeData jobChangeData)
        {
            base.JobState_CurrentJobChanged(sender, jobChangeData);
            JobData job = jobChangeData.Job;

            if(job == null || !job.IsPaymentAwaitingVerification) 
            {
                //Close this view because there is no payment awaiting verification on the current job.
                //Either the job was removed or the credit card isnt awaiting verification anymore.
                AppState.PageNav.RemoveAllInstancesFromBackStackAsync(GetType());
                return;
            }

            int failedAttempts = job.IsRcciAwaitingVerification ? job.RcciFailedVerificationAttempts : job.AccountFailedVerificationAttempts;
            // Clamped so that a counter above 3 shows 0, e.g. 4 failures give 0 rather than -1.
            int attemptsRemaining = Math.Max(0, 3 - failedAttempts);
            ErrorMessage = $"{attemptsRemaining}{AppState.Language.attempts_remaining}";
        }

        public ICommand VerifyCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // An empty or whitespace-only code is rejected without changing either attempt
                    // counter.
                    if(string.IsNullOrWhiteSpace(VerificationCode)) 
                    {
                        string[] errorString = { AppState.Language.Security_code_is_required };
                        ErrorMessage = string.Concat(errorString);
                        return;
                    }

                    if (AppState.Jobs.TryGetCurrentJob(out JobData job))
                    {
                        // && binds tighter than ||, so each payment type is compared only against
                        // its own code, using C#'s exact ordinal string equality.
                        if (job.IsRcciAwaitingVerification && job.JobPacket.RCCISecurityCode == VerificationCode
                            || job.IsAccountAwaitingVerification && job.JobPacket.VerificationCode == VerificationCode)
                        {
                            //Verified
                            if(job.IsRcciAwaitingVerification)
                            {
                                job.IsRcciSecurityCodeVerifiedByUser = true;
                            }
                            else if(job.IsAccountAwaitingVerification)
                            {
                                job.IsAccountVerificationCodeVerifiedByUser = true;
                            }

                            AppState.PageNav.RemoveAllInstancesFromBackStackAsync(GetType());
                        }
                        else
                        {
                            //Incorrect verification code.
                            VerificationCode = "";

                            // Stays 0 if neither flag is set, in which case the message reports 3
                            // attempts.
                            int failedAttempts = 0;
                            if (job.IsRcciAwaitingVerification)
                            {
                                job.RcciFailedVerificationAttempts++;
                                failedAttempts = job.RcciFailedVerificationAttempts;
                            }
                            else if (job.IsAccountAwaitingVerification)
                            {
                                job.AccountFailedVerificationAttempts++;
                                failedAttempts = job.AccountFailedVerificationAttempts;
                                // Only the account path removes its payment here, at three
                                // failures. The Rcci counter is only incremented, and the check
                                // below decides from the job's own flag whether anything is still
                                // pending.
                                if(job.AccountFailedVerificationAttempts >= 3) 
                                {
                                    job.RemovePendingAccount();
                                }
                            }

                            // After a second failure this reads as the invalid-code text, a space,
                            // "1" and the attempts suffix.
                            string[] errorString = { AppState.Language.Invalid_Verification_Code, " ", $"{3 - failedAttempts}", AppState.Language.attempts_remaining };
                            ErrorMessage = string.Concat(errorString);

                            // This reads the job again after the increment or removal. Once no
                            // payment is pending, the page closes and a notice tells the user to
                            // choose another payment. A failure notification with the job index
                            // and number is then sent through CommsUdp.
                            if (!job.IsPaymentAwaitingVerification)
                            {
                                AppState.PageNav.RemoveAllInstancesFromBackStackAsync(GetType());

                                //Third Failed attempt. Remove card or account.
                                AppState.Messages.DisplayImmediateNotification( "", AppState.Language.You_have_used_up_your_verification_attempts_Please_use_another_form_of_payment);

                                AppState.CommsUdp.SendRCCISecurityCodeValidationFailureNotification(job.JobIndex, job.JobNumber);
                            }
                        }
                    }
                });
            }
        }

        public ICommand RemovePaymentCommand
        {
            get
            {
                // Builds a confirmation dialog whose wording depends on which payment is pending.
                return new MvxCommand(() =>
                {
                    if (AppState.Jobs.TryGetCurrentJob(out JobData currentJob))
                    {
                        // If neither flag is set, the dialog is still shown, with an empty title
                        // and description.
                        string title = "";
                        string description = "";
                        if (currentJob.IsRcciAwaitingVerification)
                        {
                            title = AppState.Language.Remove_PreAuthenticated_Credit_Card;
                            description = AppState.Language.You_will_not_be_able_to_reverify_the_preauthorized_card_if_you_continue;
                        }
                        else if (currentJob.IsAccountAwaitingVerification)
                        {
                            title = AppState.Language.Remove_Account;
                            description = AppState.Language.You_will_not_be_able_to_reverify_the_account_if_you_continue;
                        }

                        // Cancel does nothing. Remove checks the job's flags again at the moment
                        // it is tapped, then removes the pending card or account and closes the
                        // page.
                        MessagePacket.MessageResponse[] MessageResponseList = {
                            new MessagePacket.MessageResponse(AppState.Language.Cancel, Color_DefaultButton, ()=>{

                            }),

                            new MessagePacket.MessageResponse(AppState.Language.Remove, Color_AlertCritical, ()=>{
                                if (currentJob.IsRcciAwaitingVerification)
                                {
                                    currentJob.RemoveRcci();
                                }
                                else if (currentJob.IsAccountAwaitingVerification)
                                {
                                    currentJob.RemovePendingAccount();
                                }
                                AppState.PageNav.RemoveAllInstancesFromBackStackAsync(GetType());

                            })
                        };

                        AppState.Messages.DisplayImmediateNotification(title, description, MessageResponseList);
                    }
                });
            }
        }
    }
}
