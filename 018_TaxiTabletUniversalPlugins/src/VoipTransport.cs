namespace TaxiTabletUniversal.Plugins;

/// <summary>
/// Transport used for VoIP signalling.
/// </summary>
public enum VoipTransport
{
    UDP,
    TCP,
    TLS
}
