namespace TaxiTabletUniversal.Plugins;

/// <summary>
/// Integration with M-Tech's wrapper software for MT1X NFC reader.
/// </summary>
public interface IMTDataPayment
{
    /// <summary>
    /// Fires when NFC card data has been recieved.
    /// </summary>
    event EventHandler<string> CardDataReceived;

    /// <summary>
    /// Initializes the SDK.
    /// </summary>
    bool TryInitialize();

    /// <summary>
    /// Attempts to open a connection to the NFC reader.
    /// </summary>
    /// <param name="activity">The Activity calling this method</param>
    bool TryConnect(object? activity = null);

    /// <summary>
    /// Closes the connection to the NFC reader.
    /// </summary>
    void Disconnect();

    /// <summary>
    /// Opens the UI for recieving tips via the terminal.
    /// </summary>
    void NavigateTipScreen(decimal totalExTip, decimal tipLow, decimal tipMedium, decimal tipHigh);
}
