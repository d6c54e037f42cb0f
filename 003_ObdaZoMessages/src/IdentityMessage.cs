/*
 * Holds one vehicle, fleet and driver identity as a record whose strings default to empty rather
 * than null.
 */
using Newtonsoft.Json;

namespace ObdaZo.Messages;

public record IdentityMessage
{
    public string AssetId { get; init; } = "";
    public string FleetName { get; init; } = "";
    public string VehicleId { get; init; } = "";
    public string CarNumber { get; init; } = "";
    public string DriverId { get; init; } = "";
    public string DriverNumber { get; init; } = "";
    public string DriverName { get; init; } = "";
    /// <summary>
    /// ClientID and PairingId have setters, so unlike the other fields they can change after the
    /// record is built.
    /// </summary>
    public string ClientID { get; set; } = "";
    /// <summary>
    /// ABN defaults to "NOT SET" rather than empty.
    /// </summary>
    public string ABN { get; init; } = "NOT SET";
    public string OdbsName { get; init; } = "";
    public string DispatchSystemId { get; init; } = "";
    public DateTime LoggedOnDateTime { get; init; } = DateTime.MinValue;
    public string DriverAuthority { get; init; } = "";
    public Guid PairingId { get; set; } = Guid.Empty;
}
