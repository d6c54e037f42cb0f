namespace TaxiTabletUniversal.Plugins;

/// <summary>
/// Provides information on current network status.
/// </summary>
public interface INetworkManager
{
    /// <summary>
    /// Signal strength of current network.
    /// </summary>
    int CurrentSignalStrength { get; set; }

    /// <summary>
    /// Is SIM card installed.
    /// </summary>
    bool HasSimInstalled { get; }

    /// <summary>
    /// Signal strength has changed.
    /// </summary>
    event EventHandler<int> SignalStrengthChanged;

    /// <summary>
    /// Attempts to turn hostspot on.
    /// </summary>
    /// <param name="error">Error from native API (if hotspot activation failed).</param>
    /// <param name="ssid">SSID of hotspot.</param>
    /// <param name="password">Password of hotspot.</param>
    /// <returns>True if hotspot was turn on, false otherwise.</returns>
    bool TryEnableHotspot(out string? error, string? ssid = default, string? password = default);

    /// <summary>
    /// Get active network info.
    /// </summary>
    string GetActiveNetworkInfo();

    /// <summary>
    /// Gets current network country code.
    /// </summary>
    string GetNetworkCountryCode();

    /// <summary>
    /// Pings a server.
    /// </summary>
    /// <param name="address">Server to ping.</param>
    /// <returns>Whether the server is reachable via the current network connection.</returns>
    Task<bool> Ping(string address);

    /// <summary>
    /// Get data usage for a given package.
    /// </summary>
    Task<long[]?> GetDataUsageAsync(DateTime startTime, DateTime endTime, string connectivityType, string packageName);
}
