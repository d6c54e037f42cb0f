using System.Dynamic;

namespace Sybeno.RBA.SDK.Message
{
    /// <summary>
    /// Request for code "09."; the field is sent as given, with no length or content check.
    /// </summary>
    public class x09_SetAllowedPayments
    {
        [RBAMessage("09.")]
        public class Request : BaseMessage, IRBARequest
        {
            private string _paymentArray = "";
            /// <summary>
            /// 8 length string of 0 or 1 (0 = not allowed, 1 = allowed)
            /// 
            /// 1: Debit, 2: Credit, 3: EBT Cash, 4: EBT Food Stamps, 5: Store Charge (MOP), 6: Loyalty (MOP), 7: PayPal, 8: ISIS
            /// </summary>
            public string PaymentArray
            {
                get
                {
                    return _paymentArray;
                }
                set
                {
                    _paymentArray = value;
                }
            }

            protected override void ReadFrom(RBAByteReader reader)
            {
                _paymentArray = reader.ReadStringField();
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
                // Written without a trailing separator; a string of other than eight characters is
                // still sent unchanged.
                writer.Write(_paymentArray);
            }
        }
    }
}
