/*
 * Sends the "13." amount message, which holds a balance due followed by any number of further
 * amounts, all as whole cents. The response has no payload in either direction.
 */
using System.Collections.Generic;
using System.Dynamic;
using TaxiTabletUniversal;
using TaxiTabletUniversal.Core;

namespace Sybeno.RBA.SDK.Message
{
    public class x13_Amount
    {
        [RBAMessage("13.")]
        public class Request : BaseMessage, IRBARequest
        {
            public decimal BalanceDue { get; set; }

            /// <summary>
            /// Starts empty, so a request with no extra amounts writes just the balance field.
            /// </summary>
            public List<decimal> OtherAmounts { get; set; } = new List<decimal>();

            /// <summary>
            /// Read values hold whole cents, as WriteTo sends them, so they are converted back to
            /// currency units.
            /// </summary>
            protected override void ReadFrom(RBAByteReader reader)
            {
                BalanceDue = reader.ReadDecimalField() / 100m;
                while (reader.More)
                    OtherAmounts.Add(reader.ReadDecimalField() / 100m);
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
                writer.Write((decimal)Money.DecimalToCents(BalanceDue, AppState.CurrentCulture));
                foreach (decimal otherAmount in OtherAmounts)
                {
                    // Each extra amount is preceded by a separator. This keeps the balance as the
                    // first field and gives one field per list entry for the loop in ReadFrom.
                    writer.WriteFieldSeperator();
                    writer.Write((decimal)Money.DecimalToCents(otherAmount, AppState.CurrentCulture));
                }
            }
        }

        [RBAMessage("13.")]
        public class Response : BaseMessage, IRBAResponse
        {
            protected override void ReadFrom(RBAByteReader reader)
            {
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
            }
        }
    }
}
