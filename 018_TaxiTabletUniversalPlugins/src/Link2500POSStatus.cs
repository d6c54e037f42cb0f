namespace TaxiTabletUniversal.Plugins;

/// <summary>
/// Exposes the status of the Link2500POS.
/// </summary>
public enum Link2500POSStatus
{
    /// <summary>
    /// Connected.
    /// </summary>
    connected,
    
    /// <summary>
    /// Disconnected.
    /// </summary>
    disconnected,

    /// <summary>
    /// Payment Failed.
    /// </summary>
    paymentFailed,

    /// <summary>
    /// Payment succeeded.
    /// </summary>
    PaymentSuccess,

    /// <summary>
    /// Terminal error.
    /// </summary>
    terminalError,

    /// <summary>
    /// Payment sent to the POS.
    /// </summary>
    paymentSent,

    /// <summary>
    /// Payment cancelled on the POS.
    /// </summary>
    Cancelled,

    // The names the app's core uses for the states above.
    Ready = connected,
    Disconnected = disconnected,
    Decline = paymentFailed,
    Approve = PaymentSuccess,
    ActiveTransaction = paymentSent
}
