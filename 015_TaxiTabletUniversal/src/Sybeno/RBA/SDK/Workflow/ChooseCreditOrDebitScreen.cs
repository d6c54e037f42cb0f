/*
 * Shows the credit-or-debit choice form with the total due and records the passenger's pick on the
 * shared card data before completing; keys other than the two choices go to the base form
 * handling.
 */
using Sybeno.RBA.SDK.Message;
using static Sybeno.RBA.SDK.Message.x24_FormEntry;

namespace Sybeno.RBA.SDK.Workflow
{
    public class ChooseCreditOrDebitScreen : FormEntryScreen
    {
        private readonly PaymentContext _PaymentContext;

        public ChooseCreditOrDebitScreen(Terminal terminal, StringResource strings, PaymentContext paymentContext) : base(terminal, strings)
        {
            _PaymentContext = paymentContext;
        }

        protected override x24_FormEntry.Request newRequest()
        {
            // lbl5 shows the total due as currency in the app's current culture.
            var request = new x24_FormEntry.Request() { FormName = _Strings.Form("DEB_CRE.K3Z") };

            request.GetText("lbl5").Value = _PaymentContext.PaymentData.TotalPaymentDue.ToString("C", TaxiTabletUniversal.Core.AppState.CurrentCulture);

            return request;
        }

        protected override void CustomResponse(x24_FormEntry.Response response)
        {
            switch (response.KeyId)
            {
                case "5":
                    // Key "5" records MSRDebit, which CardSwipeScreen later replaces with the type
                    // read from a chip card.
                    _PaymentContext.CardData.CardType = CardTypes.MSRDebit;
                    RaiseComplete();
                    break;
                case "6":
                    _PaymentContext.CardData.CardType = CardTypes.Credit;
                    RaiseComplete();
                    break;
                default:
                    base.CustomResponse(response);
                    break;
            }
        }
    }
}
