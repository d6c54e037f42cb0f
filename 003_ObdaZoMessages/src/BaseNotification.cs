/*
 * Common notification header fields, with string fields defaulting to empty; MessageVersion is a
 * fixed value returned on every read.
 */
namespace ObdaZo.Messages;

public record BaseNotification
{
    public string MessageVersion => "1.0.11";
    public Guid ShiftId { get; init; } = Guid.Empty;
    /// <summary>
    /// Unlike the init-only fields, Action and the system id stay settable after creation.
    /// </summary>
    public string Action { get; set; } = "";
    public string LorririaSystemId { get; set; } = "";
    public string CarNumber { get; init; } = "";
    public string DriverNumber { get; init; } = "";
}
