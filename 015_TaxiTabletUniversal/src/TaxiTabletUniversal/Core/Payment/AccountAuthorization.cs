/*
 * Verifies an account card for a job by handing the swipe to the job and waiting for a reply that
 * arrives through one of three application events. TryBalanceInquiryAsync first rejects a missing
 * card number, a job with an account already pending, or a job that has reached its account
 * payment limit. Otherwise it adds the account prefix, starts a fresh completion source, sends the
 * swipe and awaits that source. The event handlers and a 30-second timer race to complete the
 * shared source, and the first result wins. Card authorization itself always declines, telling the
 * caller the card has to be processed as an account.
 */
using System;
using System.Threading.Tasks;
using System.Linq;

namespace TaxiTabletUniversal.Core.Payment
{
    /// <summary>
    /// Authorize card payment
    /// </summary>
    public class AccountAuthorization : AuthorizationService
    {
        /// <summary>
        /// Time to wait for an account reply before the inquiry gives up with an
        /// unreachable-service result: 30 * 1000 = 30,000 ms.
        /// </summary>
        private const int _AccountVerificationTimeout_ms = 30 * 1000;

        public override bool IsManualEntrySupported => true;
        public override bool IsCardExpirySupported => false;
        public override bool IsBalanceCheckSupported => true;
        /// <summary>
        /// The balance check is marked required; the actual verification happens in
        /// TryBalanceInquiryAsync, since TryAuthorizeCardAsync below always declines.
        /// </summary>
        public override bool IsBalanceCheckRequired => true;
        public override bool IsCardRemovalAllowed => false;

        /// <summary>
        /// Completion source shared by the inquiry and the three event handlers. It is replaced at
        /// the start of each inquiry, so a reply only counts for the inquiry that is current when
        /// the reply arrives. Events that fire before any inquiry complete this initial instance,
        /// which is then discarded unused.
        /// </summary>
        private TaskCompletionSource<BalanceInquiryResult> _VerificationTaskCompletion = new TaskCompletionSource<BalanceInquiryResult>();

        /// <summary>
        /// Account prefix taken from the first constructor parameter; it stays empty when no
        /// parameter is given.
        /// </summary>
        private readonly string _Prefix = "";

        public AccountAuthorization(params string[] parameters) 
        {
            if (parameters != null)
            {
                _Prefix = parameters.Length > 0 ? parameters[0] : "";
            }
            // Apart from the timeout, replies reach the pending inquiry only through these
            // handlers. Each handler completes the current source with TrySetResult, so events
            // arriving after that source is already completed have no effect.
            AppState.Jobs.AccountCardSwipesUpdated += Jobs_AccountCardSwipesUpdated;
            AppState.CommsUdp.CardSwipeErrorsUpdated += Comms_CardSwipeErrorsUpdated;
            AppState.CommsUdp.CardSwipeRequiredFieldsUpdated += Comms_CardSwipeRequiredFieldsUpdated;
        }

        private void Comms_CardSwipeRequiredFieldsUpdated(object? sender, AccountFieldMetaData[] e)
        {
            // Missing required fields give a decline that is not marked as an error. For fields
            // described as Name and PIN, the reason is the Missing_Fields text followed by ":
            // Name, PIN".
            _VerificationTaskCompletion.TrySetResult(new BalanceInquiryResult()
            {
                IsError = false,
                IsAuthorized = false,
                DeclinedReason = (e == null || e.Length == 0 ? AppState.Language.Unspecified_missing_fields :
                    AppState.Language.Missing_Fields + ": " + string.Join(", ", e.Select(x => x.Description)))
            });
        }

        private void Comms_CardSwipeErrorsUpdated(object? sender, string[] e)
        {
            // Errors reported by the server decline with IsError set; a null or empty list uses
            // the generic account error text.
            _VerificationTaskCompletion.TrySetResult(new BalanceInquiryResult()
            {
                IsError = true,
                IsAuthorized = false,
                DeclinedReason = (e == null || e.Length == 0 ? AppState.Language.Unspecified_account_error :
                    AppState.Language.Account_error + ": " + string.Join(", ", e))
            });
        }

        private void Jobs_AccountCardSwipesUpdated(object? sender, AccountPaymentDetails? e)
        {
            // A swipe update is the approval path. The balance shown is the account's maximum
            // charge amount, formatted in the current culture, or zero when the details are null.
            _VerificationTaskCompletion.TrySetResult(new BalanceInquiryResult() 
            { 
                IsError = false, 
                IsAuthorized = true, 
                CardBalance = Money.DecimalToCurrencyString(e?.MaximumChargeAmount ?? decimal.Zero, AppState.CurrentCulture), 
                DeclinedReason = "" 
            });
        }

        public override async Task<BalanceInquiryResult> TryBalanceInquiryAsync(ulong jobNumber, JobData jobData, CreditCardPaymentDetails creditCardPaymentDetails)
        {
            BalanceInquiryResult authorisationResult;

            if (string.IsNullOrWhiteSpace(creditCardPaymentDetails.CardNumber))
            {
                authorisationResult = new BalanceInquiryResult { IsError = true, IsAuthorized = false, DeclinedReason = AppState.Language.Account_number_missing };
            }
            else if (jobData?.IsAccountPending ?? false)
            {
                authorisationResult = new BalanceInquiryResult { IsError = true, IsAuthorized = false, DeclinedReason = AppState.Language.Account_is_already_present };

            }
            else if (jobData?.FinalizedAccounts.Count >= jobData?.MaximumAccountPayments)
            {
                authorisationResult = new BalanceInquiryResult
                {
                    IsError = true,
                    IsAuthorized = false, 
                    DeclinedReason = jobData.MaximumAccountPayments == 1 ? AppState.Language.An_account_has_already_been_charged : 
                        AppState.Language.Maximum_account_payments_exceeded 
                };
            }
            else
            {
                // Check whether the card number already carries the account prefix:
                string prefix = _Prefix.Length > 6 ? _Prefix.Substring(0, 6) : _Prefix;
                // Only the first six prefix characters are compared, but the full prefix is
                // prepended. With a prefix of 12345678, card 1234569999 is kept as it is, while
                // card 9999 becomes 123456789999.
                string cardNumber = creditCardPaymentDetails.CardNumber.StartsWith(prefix) ? creditCardPaymentDetails.CardNumber : _Prefix + creditCardPaymentDetails.CardNumber;

                // Clearing previous account values, and restarting the send / response:
                _VerificationTaskCompletion = new TaskCompletionSource<BalanceInquiryResult>();
                // Local copy for the timeout below, so the timer keeps this inquiry's source even
                // after a later call replaces the field.
                var verificationTaskCompletion = _VerificationTaskCompletion;

                // Timing out if no response was gotten:
                _ = Task.Run(async () =>
                {
                    // This timer is not cancelled; if a reply completes first, its later
                    // TrySetResult does nothing, and it only completes its own inquiry.
                    await Task.Delay(_AccountVerificationTimeout_ms);
                    // A timeout is a decline without IsError, reporting that the verification
                    // service could not be reached.
                    verificationTaskCompletion.TrySetResult( new BalanceInquiryResult() { IsError = false, IsAuthorized = false, 
                        DeclinedReason = AppState.Language.Unable_to_reach_verification_service });
                });

                // send in account swipe:
                jobData!.AddAccountSwipeData(cardNumber, null, null);

                // The caller is held here until a handler or the timeout completes the source;
                // nothing in this method ends the wait sooner.
                authorisationResult = await _VerificationTaskCompletion.Task; // wait for the response from the main screen.

                // Remove the pending cards.
                jobData.RemovePendingCreditCard();
            }

            return authorisationResult;
        }

        /// <summary>
        /// Always declines with an error, so an account card never completes through normal card
        /// authorization; only a masked card number is logged.
        /// </summary>
        public override Task<AuthorizationResult> TryAuthorizeCardAsync(JobData jobData, CreditCardPaymentDetails creditCardPaymentDetails)
        {
            string? cardNumber = creditCardPaymentDetails?.CardNumber;
            // All but the last four characters are masked, so 1234567890 becomes ****7890. A
            // number of four characters or fewer, or null, is logged as it is.
            Logger.LogInformation("AccountAuthorization", "This card is to be processed as an account: " +
                (cardNumber != null && cardNumber.Length > 4 ? "****" + cardNumber.Substring(cardNumber.Length - 4) : cardNumber));
            return Task.FromResult<AuthorizationResult>(new AuthorizationResult 
            { 
                IsError = true, IsAuthorized = false, DeclinedReason = AppState.Language.This_card_has_to_be_processed_as_an_account });
        }

        public override void InitiatePaymentReversal(CreditCardPaymentDetails creditCardPaymentDetails)
        {
            // No reversal needed for any of the card accounts.
        }
    }
}
