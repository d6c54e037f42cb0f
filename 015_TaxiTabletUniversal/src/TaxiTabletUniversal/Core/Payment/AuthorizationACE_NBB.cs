/*
 * Routes each payment request to one of two back ends based on card number length. Numbers longer
 * than 12 characters go to AuthorizationNBB; shorter or null numbers go to an ACE service. The
 * constructor splits one positional parameter list between the two. Every call, including
 * reversal, re-checks the card number, so both back ends can serve the same instance.
 */
using System.Linq;
using System.Threading.Tasks;

namespace TaxiTabletUniversal.Core.Payment
{
    public class AuthorizationACE_NBB : AuthorizationService
    {

        private readonly AuthorizationACE _AuthorizationACE;
        private readonly AuthorizationNBB _AuthorizationNBB;
        public override bool IsManualEntrySupported => true;
        public override bool IsCardExpirySupported => true;
        public override bool IsBalanceCheckSupported => true;

        public AuthorizationACE_NBB(params string[] parameters) : base()
        {
            // Requires at least one parameter, because Last() throws on an empty array. The first
            // five values go to the ACE side. A final value of "depricated", in any case, selects
            // AuthorizationACEDepricated; with seven values that marker also reaches NBB through
            // Skip(5).
            _AuthorizationACE = string.Equals(parameters.Last(), "depricated", System.StringComparison.InvariantCultureIgnoreCase) ?
                new AuthorizationACEDepricated(parameters.Take(5).ToArray()) :
                new AuthorizationACE(parameters.Take(5).ToArray());
            _AuthorizationNBB = new AuthorizationNBB(parameters.Skip(5).ToArray());
        }

        /// <summary>
        /// A PIN is optional exactly for the cards routed to NBB.
        /// </summary>
        public override bool IsPinOptional(string cardNumber) => IsNBB(cardNumber);

        public override Task<BalanceInquiryResult> TryBalanceInquiryAsync(ulong jobNumber, JobData jobData, CreditCardPaymentDetails creditCardPaymentDetails)
        {
            return IsNBB(creditCardPaymentDetails.CardNumber)
                ? _AuthorizationNBB.TryBalanceInquiryAsync(jobNumber, jobData, creditCardPaymentDetails)
                : _AuthorizationACE.TryBalanceInquiryAsync(jobNumber, jobData, creditCardPaymentDetails);
        }

        public override Task<AuthorizationResult> TryAuthorizeCardAsync(JobData jobData, CreditCardPaymentDetails creditCardPaymentDetails)
        {
            return IsNBB(creditCardPaymentDetails.CardNumber)
                ? _AuthorizationNBB.TryAuthorizeCardAsync(jobData, creditCardPaymentDetails)
                : _AuthorizationACE.TryAuthorizeCardAsync(jobData, creditCardPaymentDetails);
        }

        public override void InitiatePaymentReversal(CreditCardPaymentDetails creditCardPaymentDetails)
        {
            if (IsNBB(creditCardPaymentDetails.CardNumber))
                _AuthorizationNBB.InitiatePaymentReversal(creditCardPaymentDetails);
            else
                _AuthorizationACE.InitiatePaymentReversal(creditCardPaymentDetails);
        }

        /// <summary>
        /// A 16-digit number is routed to NBB. A 12-digit, 6-digit or null number is routed to ACE.
        /// </summary>
        private bool IsNBB(string cardNumber)
        => 12 < (cardNumber?.Length ?? 0);
    }
}
