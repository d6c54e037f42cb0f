using Newtonsoft.Json;
namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities;

/// <summary>
/// The POS error the shadow meter adds to a pinpad response; a code of 0 or none means no error.
/// </summary>
public class PosExtraItem
{
	[JsonProperty("POSErrorCode")]
	public int? ErrorCode { get; set; }

	[JsonProperty("POSErrorMsg")]
	public string ErrorMessage { get; set; }
}
