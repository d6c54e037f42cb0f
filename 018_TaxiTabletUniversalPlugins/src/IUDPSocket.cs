namespace TaxiTabletUniversal.Plugins;

/// <summary>
/// Sending and receiving data over the Internet using UDP packets
/// </summary>
public interface IUDPSocket : IInternetSocket
{
    /// <summary>
    /// Server has returned some data on the udp packet
    /// </summary>
    event EventHandler<byte[]> DataReceived;

    /// <summary>
    /// Sends a UDP packet to a server.
    /// </summary>
    /// <param name="data">Bytes to send to server.</param>
    /// <returns>Whether the data could be sent or not.</returns>
    Task<bool> SendUdpData(byte[] data);
}
