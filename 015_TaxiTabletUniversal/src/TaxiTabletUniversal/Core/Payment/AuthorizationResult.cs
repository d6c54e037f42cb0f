/*
 * Defines the result shapes that payment services hand back to callers. WebResponseData carries
 * the raw outcome of a web request. AuthenticationResult holds the approve or decline fields
 * shared by every result, and BalanceInquiryResult, SaveTransactionDetailsResult and
 * AuthorizationResult each extend it with their own data.
 */
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.Sybeno;

namespace TaxiTabletUniversal.Core.Payment
{
	public struct WebResponseData
	{
		public bool Succeeded { get; set; }
		public bool FailureAfterWebRequestSent { get; set; }
		public string Data { get; set; }
	}

	public class AuthenticationResult
    {
        public bool IsAuthorized { get; set; }
        public bool IsError { get; set; }
        public string DeclinedReason { get; set; }
        public string ErrorDetails { get; set; }
        public string TransactionKey { get; set; }

        public AuthenticationResult()
        {
        }
    }

    public class BalanceInquiryResult : AuthenticationResult
    {
        public string CardBalance { get; set; }

        public BalanceInquiryResult()
        {

        }
    }

    public class SaveTransactionDetailsResult : AuthenticationResult
    {
        public bool Succeeded { get; set; }
    }

    public class AuthorizationResult : AuthenticationResult
    {
        /// <summary>
        /// Backing field for AuthorisationCode, whose setter has a side effect on TransactionKey.
        /// </summary>
        private string _authorisationCode;

        public bool IsDuplicate { get; set; }
        public ulong JobNumber { get; set; }

        /// <summary>
        /// Starts true, so any service that never sets it requires a signature; the NBB service
        /// above does not set it.
        /// </summary>
        public bool SignatureRequired { get; set; } = true;
        public string TransactionId { get; set; }
        /// <summary>
        /// Hides the base TransactionKey with `new`. A value set through an AuthorizationResult
        /// reference is not seen by code reading the same object as AuthenticationResult, which
        /// still sees the base property.
        /// </summary>
        public new string TransactionKey { get; set; }
        public string AcquirerTransactionId { get; set; }
        public decimal TransactedCardAmount { get; set; }
        public decimal TransactedDiscount { get; set; }
        public string ResponseType { get; set; }
        public string CardType { get; set; }
        public string AuthorisationDate { get; set; }
        public string AuthorisationCode
        {
            get
            {
                return _authorisationCode;
            }
            // Assignment order matters. If TransactionKey is empty, setting the code to "A1B2C3"
            // also makes the key "A1B2C3". A key set earlier is kept, but one set after the code
            // overwrites the copied value.
            set
            {
                _authorisationCode = value;
                if (string.IsNullOrEmpty(TransactionKey))
                {
                    TransactionKey = value;
                }
            }
        }
        public string TruncatedPAN { get; set; }
        public string ExpiryDate { get; set; }
        /// <summary>
        /// Holds the balance text exactly as the service returned it, unparsed, and may be empty
        /// when the service gives none.
        /// </summary>
        public string BalanceRemaining { get; set; }
        public decimal PaymentGatewayProcessingFee { get; set; }
        public InteracMACParameters NewMACKey { get; set; }
        public string EmvResponse { get; set; }
        public string MID { get; set; }
        public string TID { get; set; }
        public string AID { get; set; }
        public string ARC { get; set; }
        public string IAD { get; set; }
        public string TSI { get; set; }
        public string TVR { get; set; }
        public string CardVerificationMethod { get; set; }
        public string ApplicationLevel { get; set; }
        public string ApplicationName { get; set; }
        public string TransactionSequenceCounter { get; set; }
        public bool VerifiedByPIN { get; set; }

        // Terminal-side payment response section
        public string TerminalPaymentResponseCode { get; set; }
        public string TerminalPaymentRrn { get; set; }
        public string TerminalPaymentStatus { get; set; }
        public string TerminalPaymentCurrencyCode { get; set; }
        public string TerminalPaymentBrandId { get; set; }
        public string TerminalPaymentBrandLabel { get; set; }

        public AuthorizationResult()
        {
        }
    }
}
