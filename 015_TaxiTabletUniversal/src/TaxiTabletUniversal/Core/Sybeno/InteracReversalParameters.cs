/*
 * Adds the transaction fields that a reversal needs to the inherited key and MAC values. The
 * strings default to empty rather than null.
 */
namespace TaxiTabletUniversal.Core.Sybeno;

public class InteracReversalParameters : InteracMACParameters
{
    public string PAN { get; set; } = "";
    public string ProcessingCode { get; set; } = "";
    public decimal TransactionAmount { get; set; }
    public string StanNumber { get; set; } = "";
    public string RRN { get; set; } = "";
    public string ResponseCode { get; set; } = "";
}
