/*
 * Bundles the payment data and card data for one payment, both fixed at construction, with
 * callbacks the caller assigns for processing start, approval and decline; the decline callback
 * returns a Task so the caller can await it.
 */
using System;
using System.Threading.Tasks;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.Payment;

namespace Sybeno.RBA.SDK.Workflow
{
    public class PaymentContext
    {
        public PaymentData PaymentData { get; private set; }
        public SybenoCardData CardData { get; private set; }

        public Action<string> ProcessingStartedAction { get; set; }
        public Action<AuthorizationResult, Action> PaymentApprovedAction { get; set; }

        public Func<string, AuthorizationResult, Action, Task> PaymentDeclinedAction { get; set; }
        public PaymentContext(PaymentData paymentData, SybenoCardData cardData)
        {
            PaymentData = paymentData;
            CardData = cardData;
        }
    }
}
