using System;

namespace ObdaZo.Messages;

/// <summary>
/// Without explicit values, UseTestEnvironment is false, strings are empty and ShiftStartTime is
/// DateTime.MinValue of unspecified kind. Fields are init-only and compared by value.
/// </summary>
public record ShiftMessage
{
    /// <summary>
    /// Indicates the test environment should be used, which is a Cardknox sandbox.
    /// </summary>
    public bool UseTestEnvironment { get; init; } // true = test ("sandbox/incert")
    
    /// <summary>
    /// The partner name requesting the MDT ID.
    /// </summary>
    public string AppName { get; init; } = "";
    
    /// <summary>
    /// The partner version requesting the MDT ID.
    /// </summary>
    public string AppVersion { get; init; } = "";

    /// <summary>
    /// Indicates the dispatch system.
    /// </summary>
    public string DispatchSystemId { get; init; } = "";
    
    /// <summary>
    /// Which city the Dispatch System is running. This establishes the right tax treatment on the ObdaZo payment terminal.
    /// </summary>
    public string CityId { get; init; } = "";
    
    /// <summary>
    /// A number indicating the taxi meter number on the Out-Of-Town Taxis that fill out paper receipts.
    /// </summary>
    public string TaxiPlateNumber { get; init; } = "";
    /// <summary>
    /// Car and driver numbers are free-form strings, empty unless supplied.
    /// </summary>
    public string CarNumber { get; init; } = "";
    public string DriverNumber { get; init; } = "";
    
    /// <summary>
    /// Everytime you open a shift, use ClaimShiftMdtId.  This is only provided if you want to reuse an existing one.
    /// </summary>
    public string ShiftId { get; init; } = "";
    
    /// <summary>
    /// For statistics that the Cab company may retrieve later with our help.
    /// </summary>
    public DateTime ShiftStartTime { get; init; }
}
