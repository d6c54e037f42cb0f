// Stand-in for the Verifone VIM API (not served here): only the members this project calls.
namespace Verifone.Vim.Api.Events
{
    public class TerminalConnectEvent
    {
        public TerminalConnectEvent(TerminalInformation.TerminalInformation information)
        {
            TerminalInformation = information;
        }

        public TerminalInformation.TerminalInformation TerminalInformation { get; }

        internal bool Accepted { get; private set; }

        public void AcceptTerminal() => Accepted = true;
    }

    public class TerminalReadyEvent
    {
        public TerminalReadyEvent(ITerminal terminal) { Terminal = terminal; }
        public ITerminal Terminal { get; }
    }

    public class VimErrorEvent
    {
        public VimErrorEvent(string message) { ErrorMessage = message; }
        public string ErrorMessage { get; }
    }

    public enum ConnectionChangedEventType { CONNECTED, DISCONNECTED, RECONNECTING, RECONNECTED, RETRYING }

    public class ConnectionChangedEvent
    {
        public ConnectionChangedEventType Type { get; set; }
        public TerminalInformation.TerminalInformation TerminalInformation { get; set; }
    }

    public class CommunicationErrorEvent
    {
        public string Details { get; set; }
    }

    public enum CardEventType { INSERTED, REMOVED, SWIPED, TAPPED }

    public class CardEvent
    {
        public CardEventType Type { get; set; }
    }

    public enum MaintenanceEventType { STARTED, FINISHED }

    public class MaintenanceEvent
    {
        public MaintenanceEventType Type { get; set; }
        public string Details { get; set; }
    }

    public class BarcodeScanEvent
    {
        public string Barcode { get; set; }
    }

    public class AccountSearchCriteria
    {
        public string AccountIdSearchString { get; set; }
    }

    public class AccountSearchEvent
    {
        public AccountSearchCriteria AccountSearchCriteria { get; set; } = new AccountSearchCriteria();
    }

    public enum TimeoutReason { NO_RESPONSE, TERMINAL_BUSY }
}
