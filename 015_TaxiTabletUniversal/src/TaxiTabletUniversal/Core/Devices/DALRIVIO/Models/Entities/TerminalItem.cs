/*
 * Carries payment terminal status and versions, read with Newtonsoft.Json. The two error fields
 * map from POS-prefixed JSON names, and the rest match by name.
 */
using Newtonsoft.Json;
namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities;

public class TerminalItem
{
	/// <summary>
	/// Nullable, so a missing code is distinct from 0.
	/// </summary>
	[JsonProperty("POSErrorCode")]
	public int? ErrorCode { get; set; }

	[JsonProperty("POSErrorMsg")]
	public string ErrorMessage { get; set; }
	
	public string PaymentAppVersion { get; set; }
	public string UpdaterAppVersion { get; set; }
	public string QuasaToAppVersion { get; set; }
	public string DeviceModel { get; set; }
	public string SerialNumber { get; set; }
	public string ShiftId { get; set; }
	public string ClientId { get; set; }
	public string TerminalId { get; set; }
	public string MerchantId { get; set; }
	public string PaymentJurisdictionState { get; set; }
	/// <summary>
	/// Null means not reported, as opposed to false.
	/// </summary>
	public bool? TssEnabledInPaymentJurisdictionState { get; set; }
	public string TssPromptHeader { get; set; }
	public string TssPromptBody { get; set; }
}
