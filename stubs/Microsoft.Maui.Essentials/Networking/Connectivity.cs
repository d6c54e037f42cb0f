// Stand-in for Microsoft.Maui.Essentials (not served here): only the members this project calls.
namespace Microsoft.Maui.Networking;

/// <summary>
/// Answers from memory: the host here is taken as connected to the internet, and nothing on
/// this machine changes that, so ConnectivityChanged is never raised.
/// </summary>
public static class Connectivity
{
    public static NetworkAccess NetworkAccess { get; } = NetworkAccess.Internet;

    public static event EventHandler<ConnectivityChangedEventArgs>? ConnectivityChanged
    {
        add { }
        remove { }
    }
}
