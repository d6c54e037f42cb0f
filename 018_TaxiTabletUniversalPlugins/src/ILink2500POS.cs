/*
 * Payment terminal contract: open, purchase, cancel by operation ID, and status-change events.
 */
namespace TaxiTabletUniversal.Plugins;

public interface ILink2500POS
{
    event EventHandler<TerminalInfo> OnTerminalStatusChanged;

    bool Open();

    void Close();

    void Purchase(PaymentDetails paymentData);

    void CancelPayment(string operID);
}
