/*
 * Holds a device's identity, SIM, network, licence and enrolment details for System.Text.Json.
 * Each string defaults to empty, so a field missing from the JSON reads as "" rather than null.
 */
using System.Text.Json.Serialization;

namespace TaxiTabletUniversal.Core.Devices.DALRIVIO.Models.Entities.SamsungKnox;

public class DeviceInfoKnox
{
    /// <summary>
    /// These attributes rename only the fields whose JSON names differ; the other properties follow
    /// the serializer's naming options.
    /// </summary>
    [JsonPropertyName("orgCode")]
    public string OrganizationCode { get; init; } = string.Empty;

    [JsonPropertyName("orgName")]
    public string OrganizationName { get; init; } = string.Empty;

    public string DeviceModel { get; init; } = string.Empty;
    /// <summary>
    /// DeviceModelKind is the only property that can be set after initialisation.
    /// </summary>
    public string DeviceModelKind { get; set; } = string.Empty;
    public string DeviceId { get; init; } = string.Empty;
    public string SerialNumber { get; init; } = string.Empty;
    public string UserId { get; init; } = string.Empty;
    public string IccId { get; init; } = string.Empty;
    public string MobileId { get; init; } = string.Empty;
    public string Imei { get; init; } = string.Empty;

    [JsonPropertyName("secondaryImei")]
    public string Imei2 { get; init; } = string.Empty;

    public string Phone { get; init; } = string.Empty;
    public string SimStatus { get; init; } = string.Empty;
    public string SubscriberMcc { get; init; } = string.Empty;
    public string CurrentMcc { get; init; } = string.Empty;
    public string CurrentMncName { get; init; } = string.Empty;
    public string MacAddress { get; init; } = string.Empty;
    public string AssignedLicenseKey { get; init; } = string.Empty;
    /// <summary>
    /// The end date is kept as raw text and is not parsed.
    /// </summary>
    public string AssignedLicenseEndDate { get; init; } = string.Empty;
    public string EnrolledType { get; init; } = string.Empty;
    /// <summary>
    /// The list starts empty, but an explicit JSON null replaces it with null.
    /// </summary>
    public List<string>? GroupList { get; init; } = new();
    public string SubscriberMncName { get; init; } = string.Empty;
}
