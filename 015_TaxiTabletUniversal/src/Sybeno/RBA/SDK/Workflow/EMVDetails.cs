using TaxiTabletUniversal.Core;

namespace Sybeno.RBA.SDK.Workflow
{
    /// <summary>
    /// EMV results for a chip transaction, filled by the terminal side and attached to
    /// SybenoCardData.
    /// </summary>
    public class EMVDetails
    {
        public EMVConfirmationCode ConfirmationCode; 
        public bool SignatureRequired;
        public bool VerifiedByPIN;
        public string TVR;
        public string IAD;
        public string AID;
        public string TSI;
        public string ARC;
        public string ApplicationLevel;
        public string ApplicationName;
        public string TransactionSequenceCounter;

    }
}
