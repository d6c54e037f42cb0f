/*
 * Base for payment pages. It exposes the current job's totals, price breakdowns, locations,
 * distance and account or card verification state, falling back to zero, empty or 'Trip #0' values
 * when there is no current job. Prepare removes this page from the back stack when no job is in
 * payment state and subscribes to JobFinalized, which ViewDestroy detaches. A job change outside
 * payment state starts a delayed check that removes both payment pages from the back stack. The
 * commands retrieve missing account details, open verification or confirm removal of a pending
 * card or account, and open promotions.
 */
using DALRIVIO.Practices.Outcomes;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Windows.Input;
using TaxiTabletUniversal.Core.Analytics;
using TaxiTabletUniversal.Core.Analytics.Enums;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.Devices;
using TaxiTabletUniversal.Core.Logging;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Message;
using TaxiTabletUniversal.Plugins;
using TaxiTabletUniversal.Shared;
using VehicleLocationReporting.Messages;

namespace TaxiTabletUniversal.Core.ViewModels
{
    public abstract class BasePaymentViewModel : BasePageViewModel
    {
        // The text to display in the input box where promotion codes can be entered
        string _PromotionCode = "";
        public string PromotionCode
        {
            get => _PromotionCode;
            set
            {
                _PromotionCode = value;
                this.RaisePropertyChanged(() => PromotionCode);
            }
        }

        /// <summary>
        /// True only while a current job exists and is in payment state; Prepare and the delayed
        /// exit check both rely on it.
        /// </summary>
        public bool IsVisible => AppState.Jobs.TryGetCurrentJob(out var job) && job.IsInPaymentState;

        // The total amount to be paid on this current job, not including tip amount
        public decimal TotalExTip
        {
            get
            {
                // Returns zero without a current job; the figure excludes both the tip and the
                // card fee.
                if (!AppState.Jobs.TryGetCurrentJob(out var job))
                {
                    return 0m;
                }
                return job.TotalExTipExCardFee;
            }
        }

        /// <summary>
        /// Formatted with the currency symbol shown.
        /// </summary>
        public string TotalExTipText => TotalExTip.ToCurrencyString(hideCurrencySymbol: false);

        /// <summary>
        /// A new empty list is created on each read when there is no current job.
        /// </summary>
        public List<PaymentDetails> FinalizedPayments =>
            AppState.Jobs.TryGetCurrentJob(out var job) ? job.FinalizedPayments : new List<PaymentDetails>();

        /// <summary>
        /// Returns a string containing the customer's Trip/Booking and number, i.e 'Trip #2222'
        /// </summary>
        public string JobNumber
        {
            get
            {
                // Without a current job the number shows as 0, giving the Trip label followed by
                // '#0'.
                var jobInfo = $"{AppState.Language.Trip} #{(AppState.Jobs.TryGetCurrentJob(out var job) ? job.JobNumber : 0)}";
                return jobInfo;
            }
        }

        public JobLocation[] JobLocations =>
            AppState.Jobs.TryGetCurrentJob(out var job) ? job.JobPacket.JobLocations.ToArray() : Array.Empty<JobLocation>();

        // The itemised fares which add up to the fare amount
        public List<ChargeItem> StandardPriceBreakdown =>
            AppState.Jobs.TryGetCurrentJob(out var job) ? job.StandardPriceBreakdown : new List<ChargeItem>();

        public List<ChargeItem> StandardPriceBreakdownFullyPaid =>
            AppState.Jobs.TryGetCurrentJob(out var job) ? job.StandardPriceBreakdownFullyPaid : new List<ChargeItem>();

        public string JobDistance
        {
            get
            {
                // Distance falls back to 0 metres and is formatted by the shared friendly
                // formatter as a 'distance' value.
                double jobDistanceMeters = AppState.Jobs.TryGetCurrentJob(out var job) ? job.JobDistanceMeters : 0;
                return AppState.Language.Distance + ": " + FriendlyFormatter.SharedInstance.Format("distance", jobDistanceMeters);
            }
        }

        /// <summary>
        /// Shown only when advanced accounts are allowed, the job is missing account details and it
        /// is not yet paid in full.
        /// </summary>
        public bool IsRetrieveAccountDetailsButtonVisible =>
            !AppState.CityFleetSettings.NoAdvancedAccounts &&
            AppState.Jobs.TryGetCurrentJob(out var job) &&
            job.IsMissingAccountDetails &&
            !job.IsPaidInFull;

        public bool IsPaymentVerificationButtonVisible =>
            AppState.Jobs.TryGetCurrentJob(out var job) && job.IsPaymentAwaitingVerification;

        public string PaymentVerificationButtonText => AppState.Language.Validate_Security_Code;

        /// <summary>
        /// The terse version of the payment verification text that is displayed on the job price screens
        /// </summary>
        public string PaymentVerificationButtonTextTerse
        {
            get
            {
                if (AppState.Jobs.TryGetCurrentJob(out var job))
                {
                    // RCCI state takes precedence; otherwise the account verification state
                    // decides the text.
                    if (job.IsRcciPresent)
                    {
                        return job.IsRcciSecurityCodeVerifiedByUser ? "− " : "+ " + AppState.Language.RCCI;
                    }
                    return job.IsAccountVerificationCodeVerifiedByUser ? "− " : "+ " + AppState.Language.Acct;
                }
                return "";
            }
        }

        public BasePaymentViewModel() : base()
        {
        }

        public override void Prepare()
        {
            // After base setup, a page opened without a job in payment state is removed from the
            // back stack, and then the finalize handler is attached.
            base.Prepare();

            // Redirect the user back if they don't have a fare yet
            if (!IsVisible)
                AppState.PageNav.RemoveAllInstancesFromBackStackAsync(this.GetType());

            AppState.Jobs.JobFinalized += JobState_JobFinalized;
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
            AppState.Jobs.JobFinalized -= JobState_JobFinalized;
        }

        protected void ExitPayments()
        {
            // Both payment pages are removed, ending the payment flow whichever of them is
            // showing.
            AppState.PageNav.RemoveAllInstancesFromBackStackAsync(typeof(PriceOnCompletionViewModel));
            AppState.PageNav.RemoveAllInstancesFromBackStackAsync(typeof(PaymentViewModel));
        }

        protected override void JobState_CurrentJobChanged(object sender, JobState.JobChangeData jobChangeData)
        {
            // Payment-state updates go to the base handler. Anything else starts a background task
            // that waits 500 ms and exits the payment pages only if no job is in payment state by
            // then.
            var jobData = jobChangeData.Job;

            // We only need to know state updates if we're on a job and the job is in payment state
            if (jobData != null && jobData.IsInPaymentState)
            {
                base.JobState_CurrentJobChanged(sender, jobChangeData);
            }
            else
            {
                // Wait a bit to give the user time again, in case they just re-selected their booking
                Task.Run(async () =>
                {
                    await Task.Delay(500);
                    if (!IsVisible)
                        ExitPayments();
                });
            }
        }

        /// <summary>
        /// Empty hook for derived pages to react when the job with the given index is finalized.
        /// </summary>
        protected virtual void JobState_JobFinalized(object sender, int jobIndex)
        {
        }

        public ICommand RetrieveAccountDetailsCommand => new MvxCommand(() =>
        {
            if (AppState.Jobs.TryGetCurrentJob(out var job))
            {
                //Has to be an existing missing account
                if (job.IsMissingAccountDetails)
                {
                    // Re-adds swipe data using the job's own account number and user id, with no
                    // third value.
                    job.AddAccountSwipeData(job.AccountNumber, job.AccountUserId, null);
                }
            }

            // All properties are raised even when no current job or no missing account was found.
            this.RaiseAllPropertiesChanged();
        });

        /// <summary>
        /// Used to remove a RCCI that is awaiting Auth
        /// </summary>
        public ICommand PaymentVerificationCommand => new MvxCommand(() =>
        {
            if (AppState.Jobs.TryGetCurrentJob(out var currentJob))
            {
                // An unverified RCCI or base-assigned account sends the user to the verification
                // page instead of offering removal.
                if ((currentJob.IsRcciPresent && !currentJob.IsRcciSecurityCodeVerifiedByUser) ||
                (currentJob.IsBaseAssignedAccountPresent && !currentJob.IsAccountVerificationCodeVerifiedByUser))
                {
                    AppState.PageNav.NavigateAsync<PaymentVerificationViewModel>(clearBackStack: false);
                    return;
                }
                string title = "";
                string message = "";

                // If neither is awaiting verification, the title and message stay empty but the
                // prompt is still shown.
                if (currentJob.IsRcciAwaitingVerification)
                {
                    title = AppState.Language.Remove_PreAuthenticated_Credit_Card;
                    message = AppState.Language.You_will_not_be_able_to_reverify_the_preauthorized_card_if_you_continue;
                }
                else if (currentJob.IsAccountAwaitingVerification)
                {
                    title = AppState.Language.Remove_Account;
                    message = AppState.Language.You_will_not_be_able_to_reverify_the_account_if_you_continue;
                }

                // Cancel does nothing; Remove acts on the job captured when the command ran.
                MessagePacket.MessageResponse[] options = new MessagePacket.MessageResponse[]
                {
                    new MessagePacket.MessageResponse(AppState.Language.Cancel, Color_DefaultButton, () =>
                    {
                        // ignore the user
                    }),
                    new MessagePacket.MessageResponse(AppState.Language.Remove, Color_AlertCritical, () =>
                    {
                        // The awaiting state is checked again when Remove is tapped, so the state
                        // at that moment decides what is removed.
                        if (currentJob.IsRcciAwaitingVerification)
                        {
                            currentJob.RemoveRcci();
                        }
                        else if (currentJob.IsAccountAwaitingVerification)
                        {
                            currentJob.RemovePendingAccount();
                        }
                        RaiseAllPropertiesChanged();
                    })
                };

                AppState.Messages.DisplayImmediateNotification(title, message, options);
            }
        });

        public ICommand AddPromotionCommand => new MvxCommand(() =>
        {
            // Opens promotions without clearing the back stack, so this page remains beneath it.
            AppState.PageNav.NavigateAsync<PromotionViewModel>(clearBackStack: false);
        });
    }
}
