using DALRIVIO.Practices;


namespace TaxiTabletUniversal.Core.State
{
    public enum ConnectionStatus
    {
        /// <summary>
        /// The explicit numbers give the ordering: Connected is the highest value.
        /// </summary>
        DisconnectedLoggedOff = 0,
        DisconnectedOfflineMode = 1, //Reported to the server but operating in offline mode (Previously Reconnect).
        Connected = 2

    }
}
