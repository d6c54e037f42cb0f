namespace ObdaZo.Messages;

/// <summary>
/// Every field defaults to an empty string, never null, and is init-only. Change one through a
/// with-expression. Equality compares all ten fields, so the same terminal reporting a new
/// AppVersion is unequal.
/// </summary>
public record PaymentTerminal
{
    /// <summary>
    /// Equals the mdt id on ObdaZo generated with ClaimShift.
    /// </summary>
    public string ShiftId { get; init; } = "";
    
    /// <summary>
    /// Taxi company id issued by Government or our dispatch coordination depsartment.
    /// </summary>
    public string ClientId { get; init; } = "";
    
    /// <summary>
    /// Equals the terminal number mapped by the processor to a processor transaction batch space.
    /// </summary>
    public string TerminalId { get; init; } = "";
    
    /// <summary>
    /// Equals the MPG mapped by the processor to their settlement system.
    /// </summary>
    public string MerchantId { get; init; } = "";
    
    /// <summary>
    /// Indicates our business location we use to bill the cab company per this transaction.
    /// </summary>
    public string PaymentJurisdictionState { get; init; } = "";
    
    /// <summary>
    /// The manufacturer of the payment terminal.
    /// </summary>
    public string DeviceModel { get; init; } = "";
    
    /// <summary>
    /// The version of the ObdaZo application on the payment terminal.
    /// </summary>
    public string AppVersion { get; init; } = "";
    
    /// <summary>
    /// The version of the EMV module on the payment terminal.
    /// </summary>
    public string PaymentAppVersion { get; init; } = "";
    
    /// <summary>
    /// The unique serial number of the payment terminal.
    /// </summary>
    public string SerialNumber { get; init; } = "";
    
    /// <summary>
    /// The version of the OTA updater app used.
    /// </summary>
    public string UpdaterAppVersion { get; init; } = "";
}
