/*
 * Terminal details as exchanged with Newtonsoft.Json: a point-of-sale error code and message, plus
 * app versions, device identity, shift, merchant and region.
 */
using Newtonsoft.Json;

namespace ObdaZo.Messages;

public record TerminalMessage
{
    /// <summary>
    /// The JSON names differ from the C# names, so the attribute ties each of these two properties
    /// to its wire field.
    /// </summary>
    [JsonProperty("POSErrorCode")]
    public int ErrorCode { get; init; }
        
    [JsonProperty("POSErrorMsg")]
    public string ErrorMessage { get; init; } = "";

    /// <summary>
    /// Each string starts as empty, so a field missing from the JSON reads as empty text rather
    /// than null.
    /// </summary>
    public string PaymentAppVersion { get; init; } = "";
    public string UpdaterAppVersion { get; init; } = "";
    public string AppVersion { get; init; } = "";
    public string DeviceModel { get; init; } = "";
    public string SerialNumber { get; init; } = "";
    public string ShiftId { get; init; } = "";
    public string ClientId { get; init; } = "";
    public string TerminalId { get; init; } = "";
    public string MerchantId { get; init; } = "";
    public string PaymentJurisdictionState { get; init; } = "";
    public string Platform { get; init; } = "";
    public string Region { get; init; }  = "";
}
