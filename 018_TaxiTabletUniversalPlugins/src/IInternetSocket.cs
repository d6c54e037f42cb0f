namespace TaxiTabletUniversal.Plugins;

/// <summary>
/// Sending and receiving data over the Internet
/// </summary>
public interface IInternetSocket : IDisposable
{
    /// <summary>
    /// Whether or not the client is connected.
    /// </summary>
    bool Connected { get; }

    /// <summary>
    /// IP address the client is connected to.
    /// </summary>
    string Address { get; }

    /// <summary>
    /// The port used by the client to connect to.
    /// </summary>
    int Port { get; }

    /// <summary>
    /// Tries to connect to a server given by the provided port number.
    /// </summary>
    /// <param name="address">Server address to connect to.</param>
    /// <param name="port">Server port to connect over.</param>
    /// <returns>Whether the connection could be made or not.</returns>
    Task<bool> TryConnect(string address, int port);
}
