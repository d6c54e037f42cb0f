using System.Threading.Tasks;

namespace TaxiTabletUniversal.Core.Payment
{
    /// <summary>
    /// Stands where the city has no card gateway of the configured type: it supports nothing and
    /// declines every card with the type's name.
    /// </summary>
    public class AuthorizationNotImplemented : AuthorizationService
    {
        private readonly AuthorizationServiceType _ServiceType;

        public AuthorizationNotImplemented(AuthorizationServiceType serviceType = AuthorizationServiceType.NotImplemented)
        {
            _ServiceType = serviceType;
        }

        private string DeclinedReason => $"Card authorization service '{_ServiceType}' is not supported.";

        public override Task<AuthorizationResult> TryAuthorizeCardAsync(JobData jobData, CreditCardPaymentDetails creditCardPaymentDetails)
            => Task.FromResult(new AuthorizationResult
            {
                IsAuthorized = false,
                IsError = true,
                JobNumber = jobData?.JobNumber ?? 0,
                DeclinedReason = DeclinedReason,
            });

        public override Task<BalanceInquiryResult> TryBalanceInquiryAsync(ulong jobNumber, JobData jobData, CreditCardPaymentDetails creditCardPaymentDetails)
            => Task.FromResult(new BalanceInquiryResult
            {
                IsAuthorized = false,
                DeclinedReason = DeclinedReason,
            });

        public override void InitiatePaymentReversal(CreditCardPaymentDetails creditCardPaymentDetails)
        {
            // Nothing was authorised, so there is nothing to reverse.
        }
    }
}
