/*
 * Server messaging client contract: CreateClient takes server, client ID, port and topic, and
 * events report connection and received topic messages.
 */
namespace TaxiTabletUniversal.Plugins;

public interface IMachineToMachineTT
{
    event EventHandler Connected;

    event EventHandler ConnectionLost;

    event EventHandler<(string topic, string originalJson)> ReceivedFromServer;

    void CreateClient(string server, string clientId, int port, string topic);

    void ShutdownConnection();
}
