namespace TaxiTabletUniversal.Plugins;

/// <summary>
/// Transport used for VoIP signalling.
/// </summary>
public enum VoipTransport
{
    UDP,
    TCP,
    TLS,

    // The names the Android VoIP service uses.
    Udp = UDP,
    Tcp = TCP,
    Tls = TLS
}
