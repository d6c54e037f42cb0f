/*
 * Holds what the terminal reports for one card read: card and debit account type, entry mode, EMV
 * progress and details, PIN data, raw track strings and MAC fields. The helper methods derive the
 * account number, its last four digits and the expiry from PAN or Track2. They read Track2 as ';',
 * the account, '=', then YYMM, ending with '?'.
 */
using System;
using TaxiTabletUniversal.Core;

namespace Sybeno.RBA.SDK.Workflow
{
    /// <summary>
    /// Class to hold data about card being swiped on the Sybeno device.
    /// </summary>
    public class SybenoCardData
    {
        public CardTypes CardType { get; set; }
        public enum DebitAccountTypes
        {
            Unspecified = 0,
            Savings = 1,
            Checking = 2
        }
        public DebitAccountTypes DebitAccountType { get; set; }
        public enum SwipeModeTypes
        {
            Unspecified = 0,
            MSR = 1,
            EMV = 2,
            TAP = 3,
            Manual = 4,
            EMVContactless = 5
        }
        public SwipeModeTypes SwipeMode { get; set; }
        public enum EMVStageTypes
        {
            None,  // EMV was not used
            Started, // EMV processing started, but no result yet
            Finished, //  returned with the result - passed or failed
            Error // returned with error 
        }
        public EMVStageTypes EMVStage { get; set; }

        public bool IsInterac { get { return CardType == CardTypes.Interac; } }
        /// <summary>
        /// Checking maps to "002000", while Savings and Unspecified both map to "001000"; the
        /// reversal code reuses the same value.
        /// </summary>
        public string InteracSaleProcessingCode { get { return DebitAccountType == DebitAccountTypes.Checking ? "002000" : "001000"; } }
        public string InteracReversalPorcessingCode { get { return InteracSaleProcessingCode; } }

        public string PIN { get; set; }

        public string KeySerialNumber { get; set; }


        public string Track1 { get; set; }
        public string Track2 { get; set; }
        public string Track3 { get; set; }

        public string EMVData { get; set; }

        public bool IsEMVFallBack { get; set; }

        public EMVDetails EMVDetails { get; set; }

        /// <summary>
        /// Assigned once when the object is created and has no setter, so each instance keeps a
        /// single request id.
        /// </summary>
        public string PaymentRequestID { get; } = TaxiTabletUniversal.Core.CreditCardPaymentDetails.GenerateRequestID();
        public string MAC_CheckDigit { get; set; } = "";
        public string MAC_StanNumber { get; set; } = "";
        public string MAC_RRN { get; set; } = "";
        public string MAC_CalculatedMACValue { get; set; } = "";
        public string PAN { get; set; } = "";

        public string GetAccountNumber()
        {
            string accountNumber;
            // A non-blank PAN wins over Track2. For Track2 ";1234567=2512?" start is 0 and end is
            // 8, giving "1234567". With no '=', everything after ';' is taken; with no ';', the
            // text before '='; with neither, the whole string.
            if (!string.IsNullOrWhiteSpace(PAN))
            {
                accountNumber = PAN;
            }
            else if (Track2 != null)
            {

                int start = Track2.IndexOf(";");
                int end = Track2.IndexOf("=");
                if (end > start)
                    accountNumber = Track2.Substring(start + 1, end - start - 1);
                else
                    accountNumber = Track2.Substring(start + 1);
            }
            else
            {
                accountNumber = string.Empty;
            }

            return accountNumber;

        }
        public string GetAccountNumberLast4()
        {
            string accountNumber = GetAccountNumber();
            // Numbers of four characters or fewer, including the empty result, are returned
            // unchanged, while "1234567" gives "4567".
            if (accountNumber.Length > 4)
                accountNumber = accountNumber.Substring(accountNumber.Length - 4);
            return accountNumber;
        }
        public string GetYYMM()
        {
            if (Track2 != null)
            {
                int start = Track2.IndexOf("=");
                // Needs four characters after '='; for ";1234567=2512?" this returns "2512", and
                // otherwise it returns the fixed "9901".
                if (start >= 0 && Track2.Length >= start + 5)
                {
                    return Track2.Substring(start + 1, 4);
                }
            }
            return "9901";
        }
        public string GetExpiryMonth()
        {
            if (Track2 != null)
            {
                int start = Track2.IndexOf("=");
                if (start >= 0 && Track2.IndexOf("?") >= 0)
                {
                    // Skips the two year digits after '=', so "=2512" gives month "12"; returns
                    // null when Track2 is null or lacks '=' or '?'.
                    return Track2.Substring(start + 3, 2);
                }
            }
            return null;
        }
        public string GetExpiryYear()
        {
            if (Track2 != null)
            {
                int start = Track2.IndexOf("=");
                if (start >= 0 && Track2.IndexOf("?") >= 0)
                {
                    // Takes the two digits right after '=', so "=2512" gives "25".
                    return Track2.Substring(start + 1, 2);
                }
            }
            return null;
        }


    }
}
