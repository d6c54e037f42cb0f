/*
 * Settable snapshot of a terminal's battery, shift, identity, app versions and GPS location.
 */
using System;

namespace ObdaZo.Messages;

public record TerminalStatus
{    
    public int BatteryPercent { get; set; }
    public string ShiftStatus { get; set; } = String.Empty;
    public string TerminalId { get; set; } = String.Empty;
    public string TerminalSerialId { get; set; } = String.Empty;
    public string TerminalModelType { get; set; } = String.Empty;
    public string posAppVersion { get; set; } = String.Empty; // take care with the case of these property names...
    public string paymentAppVersion { get; set; } = String.Empty;
    /// <summary>
    /// Init-only and starts as a new empty location, so it is never null unless set to null.
    /// </summary>
    public TripLocation terminalLocationGPS { get; init; } = new();
}
