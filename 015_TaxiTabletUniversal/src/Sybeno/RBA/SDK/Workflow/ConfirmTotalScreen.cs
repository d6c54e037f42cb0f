/*
 * Shows the total due and waits for the passenger to confirm it: key "4" completes, key "1"
 * cancels as UserCancel, and any other key goes to the base handling.
 */
using Sybeno.RBA.SDK.Message;
using static Sybeno.RBA.SDK.Message.x24_FormEntry;
using TaxiTabletUniversal.Core;

namespace Sybeno.RBA.SDK.Workflow
{
    public class ConfirmTotalScreen : FormEntryScreen
    {
        private readonly PaymentData _PaymentData;

        public ConfirmTotalScreen(Terminal terminal, StringResource strings, PaymentData paymentData) : base(terminal, strings)
        {
            _PaymentData = paymentData;
        }

        protected override x24_FormEntry.Request newRequest()
        {
            var request = new x24_FormEntry.Request() { FormName = _Strings.Form("TOTALPAY.K3Z") };

            // The total is formatted as currency in the app's current culture, read when the
            // request is built.
            request.GetText("lbl2").Value = _PaymentData.TotalPaymentDue.ToString("C", AppState.CurrentCulture);

            return request;
        }

        protected override void CustomResponse(x24_FormEntry.Response response)
        {
            switch (response.KeyId)
            {
                case "1": RaiseCancel(CancelEnum.UserCancel); break;
                case "4": RaiseComplete(); break;
                default: base.CustomResponse(response);
                    break;
            }
        }
    }
}
