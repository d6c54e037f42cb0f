/*
 * Asks for a PIN through a numeric input prompt, and when Enter is pressed stores the entered
 * digits on the shared card data and completes.
 */
using Sybeno.RBA.SDK.Message;
using static Sybeno.RBA.SDK.Message.x04_SetPaymentType;

namespace Sybeno.RBA.SDK.Workflow
{
    public class CustomPINScreen : NumericEntryScreen
    {
        private readonly PaymentContext _PaymentContext;

        public CustomPINScreen(Terminal terminal, StringResource strings, PaymentContext paymentContext) : base(terminal, strings)
        {
            _PaymentContext = paymentContext;
        }

        protected override x21_NumericInput.Request NewRequest()
        {
            // Accepts up to six digits, each shown as '*'. The minimum length is zero, so this
            // request does not rule out an empty entry, and whatever InputData holds is stored.
            return new x21_NumericInput.Request()
            {
                MinimumInputLength = 0,
                MaximumInputLength = 6,
                Prompt = "262",
                FormatSpecifier = "11",
                DisplayCharacter = '*'
            };
        }

        protected override void ProcessResponse(x21_NumericInput.Response response)
        {
            base.ProcessResponse(response);
        }

        protected override void EnterPressed(x21_NumericInput.Response response)
        {
            _PaymentContext.CardData.PIN = response.InputData;
            RaiseComplete();
        }
    }
}
