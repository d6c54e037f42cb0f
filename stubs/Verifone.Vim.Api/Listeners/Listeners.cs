// Stand-in for the Verifone VIM API (not served here): only the members this project calls.
using Verifone.Vim.Api.DeviceRequests.Display;
using Verifone.Vim.Api.DeviceRequests.Input;
using Verifone.Vim.Api.DeviceRequests.Print;
using Verifone.Vim.Api.Events;
using Verifone.Vim.Api.Results;

namespace Verifone.Vim.Api.Listeners
{
    public interface ITerminalConnectListener
    {
        void OnTerminalConnect(TerminalConnectEvent tcEvent);
        void OnTerminalReady(TerminalReadyEvent readyEvent);
    }

    public interface IVimListener
    {
        void OnVimError(VimErrorEvent vimErrorEvent);
    }

    public interface IVimApiListener
    {
        void OnConnectionChangedEvent(ConnectionChangedEvent connectionChangedEvent);
        void OnCommunicationErrorEvent(CommunicationErrorEvent communicationErrorEvent);
        void OnCardEvent(CardEvent cardEvent);
        void OnTerminalMaintenanceEvent(MaintenanceEvent maintenanceEvent);
        void OnBarcodeScanEvent(BarcodeScanEvent barcodeScanEvent);
        void OnAccountSearchEvent(AccountSearchEvent accountSearchEvent);
    }

    public interface ITimeoutListener
    {
        void OnTimeout(TimeoutReason reason);
    }

    public interface IResultListener : ITimeoutListener
    {
    }

    public interface ILoginResultListener : IResultListener
    {
        void OnSuccess(LoginResult result);
        void OnFailure(LoginFailureResult result);
    }

    public interface ILogoutResultListener : IResultListener
    {
        void OnSuccess(LogoutResult result);
        void OnFailure(LogoutFailureResult result);
    }

    public interface IReconciliationResultListener : IResultListener
    {
        void OnSuccess(ReconciliationResult result);
        void OnFailure(ReconciliationFailureResult result);
    }

    public interface ITransactionResultListener : IResultListener
    {
        void OnSuccess(TransactionResult result);
        void OnFailure(TransactionFailureResult result);
    }

    public interface ITransactionStatusResultListener : IResultListener
    {
        void OnSuccess(TransactionStatusResult result);
        void OnFailure(TransactionStatusFailureResult result);
    }

    public interface ICardInfoResultListener : IResultListener
    {
        void OnSuccess(CardInfoResult result);
        void OnFailure(CardInfoFailureResult result);
    }

    public interface IAdminResultListener : IResultListener
    {
        void OnSuccess(AdminResult result);
        void OnFailure(AdminFailureResult result);
    }

    public interface IResetContextResultListener : IResultListener
    {
        void OnSuccess(ResetContextResult result);
        void OnFailure(ResetContextFailureResult result);
    }

    public interface IInputRequestListener
    {
        void OnInputRequest(InputRequestData requestData, IInputReceiver inputReceiver);
        void OnInputRequestAborted(InputRequestAbortedData requestAbortedData);
    }

    public interface IDisplayRequestListener
    {
        void OnDisplayRequest(DisplayRequestData requestData);
    }

    public interface IPrintRequestListener
    {
        void OnPrintRequest(PrintRequestData requestData, IPrintReceiver printReceiver);
    }
}
