using QuasaTo.Framework.Enums;
using TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities;
namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Models;
using PaymentResult = QuasaTo.Framework.Enums.PaymentResult;

/// <summary>
/// A payment's progress for the passenger display: three text lines with its status and result.
/// </summary>
public class PaymentItem
{
	public JobItem Job { get; set; }
	public string Message { get; set; }
	public string Note { get; set; }
	public string Remark { get; set; }
	public PaymentStatus Status { get; set; }
	public PaymentResult Result { get; set; }
}
