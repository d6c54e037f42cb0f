/*
 * Encodes the "10." hard-reset message. The request carries a single digit saying whether to clear
 * the line display. The response carries a single digit that is cast straight to DestinationEnum.
 */
using System.Dynamic;
using TaxiTabletUniversal;

namespace Sybeno.RBA.SDK.Message
{
    public class x10_HardReset
    {
        [RBAMessage("10.")]
        public class Request : BaseMessage, IRBARequest
        {
            /// <summary>
            /// 1: Clear line display. Default = 1.
            /// </summary>
            private bool _clearLineDisplay = true;
            /// <summary>
            /// Because the backing field starts as true, a request that never sets this property
            /// writes "1".
            /// </summary>
            public bool ClearLineDisplay
            {
                get
                {
                    return _clearLineDisplay;
                }
                set
                {
                    _clearLineDisplay = value;
                }
            }

            protected override void ReadFrom(RBAByteReader reader)
            {
                // Any non-zero digit reads as true, and only 0 gives false.
                ClearLineDisplay = reader.ReadDecimalFixed(1) != 0;
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
                // Writes 1 or 0 in a one-character field, the inverse of ReadFrom.
                writer.Write(ClearLineDisplay ? 1 : 0, 1);
            }
        }

        [RBAMessage("10.")]
        public class Response : BaseMessage, IRBAResponse
        {
            public enum DestinationEnum
            {
                CancelTransaction = 0,
                DeclineTotal = 1,
            }

            private DestinationEnum _destination;
            /// <summary>
            /// 0: Cancel Transaction, 1: Decline Total
            /// </summary>
            public DestinationEnum Destination
            {
                get
                {
                    return _destination;
                }
                set
                {
                    _destination = value;
                }
            }

            protected override void ReadFrom(RBAByteReader reader)
            {
                // The digit maps directly: 0 is CancelTransaction and 1 is DeclineTotal, while any
                // other digit yields an unnamed enum value.
                Destination = (DestinationEnum)reader.ReadDecimalFixed(1);
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
                writer.Write((decimal)Destination,1);
            }
        }
    }
}
