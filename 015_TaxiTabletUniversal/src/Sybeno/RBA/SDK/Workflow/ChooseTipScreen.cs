/*
 * Shows the tip form with up to three preset tips and an Other option, and writes the chosen tip
 * into the shared PaymentData. A preset of zero or less hides its button. Choosing a preset
 * completes the screen, while choosing Other only raises OnChooseOther. Any other key goes to the
 * base handling.
 */
using System;
using Sybeno.RBA.SDK.Message;
using static Sybeno.RBA.SDK.Message.x24_FormEntry;
using TaxiTabletUniversal.Core;

namespace Sybeno.RBA.SDK.Workflow
{
    public class ChooseTipScreen : FormEntryScreen
    {
        private readonly PaymentContext _PaymentContext;

        /// <summary>
        /// Raised for key "4" with this screen as the argument; the screen neither completes nor
        /// cancels, so any next step is up to the listener.
        /// </summary>
        public event Action<ChooseTipScreen> OnChooseOther;

        public ChooseTipScreen(Terminal terminal, StringResource strings, PaymentContext paymentContext) : base(terminal, strings)
        {
            _PaymentContext = paymentContext;
        }

        protected override x24_FormEntry.Request newRequest()
        {
            var request = new x24_FormEntry.Request() { FormName = _Strings.Form("TIPINPUT.K3Z") };

            // btn1 to btn3 pair with the High, Mid and Low tips, and the same order is used for
            // the amount labels, the percent labels and the key handling below.
            request.GetButton("btn1").Show = _PaymentContext.PaymentData.TipHigh > 0;
            request.GetButton("btn2").Show = _PaymentContext.PaymentData.TipMid > 0;
            request.GetButton("btn3").Show = _PaymentContext.PaymentData.TipLow > 0;

            request.GetText("lbl1").Value = _PaymentContext.PaymentData.TipHighText;
            request.GetText("lbl2").Value = _PaymentContext.PaymentData.TipMidText;
            request.GetText("lbl3").Value = _PaymentContext.PaymentData.TipLowText;
            request.GetText("lbl4").Value = _Strings.Get("ChooseTip.Other", "Other");
            request.GetText("lbl7").Value = _PaymentContext.PaymentData.TipPercentHigh + "%";
            request.GetText("lbl8").Value = _PaymentContext.PaymentData.TipPercentMid + "%";
            request.GetText("lbl9").Value = _PaymentContext.PaymentData.TipPercentLow + "%";

            // Hide the Promo Code Label for the Sybeno device
            request.GetText("lbl10").Value = "";

            // lbl12 shows the total before tip, as currency in the current culture.
            request.GetText("lbl12").Value = _PaymentContext.PaymentData.TotalPaymentDueExTip.ToString("C", TaxiTabletUniversal.Core.AppState.CurrentCulture);

            return request;
        }

        protected override void CustomResponse(x24_FormEntry.Response response)
        {
            switch (response.KeyId)
            {
                // Keys "1" to "3" copy the matching preset amount into RequestedTip.
                case "1":
                    _PaymentContext.PaymentData.RequestedTip = _PaymentContext.PaymentData.TipHigh;
                    RaiseComplete();
                    break;
                case "2":
                    _PaymentContext.PaymentData.RequestedTip = _PaymentContext.PaymentData.TipMid;
                    RaiseComplete();
                    break;
                case "3":
                    _PaymentContext.PaymentData.RequestedTip = _PaymentContext.PaymentData.TipLow;
                    RaiseComplete();
                    break;
                case "4":
                    OnChooseOther?.Invoke(this);
                    break;
                default:
                    base.CustomResponse(response);
                    break;
            }
        }
    }
}
