/*
 * Encodes and decodes the "01." message in both directions. The Request and Response nested
 * classes carry the same two numbers, AppId and ParamId, and lay them out identically. BaseMessage
 * runs the transfer by calling the ReadFrom or WriteTo override, and each override handles the
 * fields in the same order, so a value written by one side is read back into the same property.
 */
using System.Dynamic;
using TaxiTabletUniversal;

namespace Sybeno.RBA.SDK.Message
{
    public class x01_Online
    {
        [RBAMessage("01.")]
        public class Request : BaseMessage, IRBARequest
        {
            private decimal _appId;
            /// <summary>
            /// 0 = EMV, 1 = Payment Compensation
            /// </summary>
            public decimal AppId
            {
                get
                {
                    return _appId;
                }
                set
                {
                    _appId = value;
                }
            }

            private decimal _paramId;
            public decimal ParamId
            {
                get
                {
                    return _paramId;
                }
                set
                {
                    _paramId = value;
                }
            }

            /// <summary>
            /// Both fields are fixed four-character numbers with no separators, so the order here
            /// must match WriteTo: AppId fills the first four characters and ParamId the next four.
            /// </summary>
            protected override void ReadFrom(RBAByteReader reader)
            {
                AppId = reader.ReadDecimalFixed(4);
                ParamId = reader.ReadDecimalFixed(4);
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
                writer.Write(AppId, 4);
                writer.Write(ParamId, 4);
            }
        }

        [RBAMessage("01.")]
        public class Response : BaseMessage, IRBAResponse
        {
            private decimal _appId;
            /// <summary>
            /// 0 = EMV, 1 = Payment Compensation
            /// </summary>
            public decimal AppId
            {
                get
                {
                    return _appId;
                }
                set
                {
                    _appId = value;
                }
            }

            private decimal _paramId;
            public decimal ParamId
            {
                get
                {
                    return _paramId;
                }
                set
                {
                    _paramId = value;
                }
            }

            /// <summary>
            /// Uses the same eight-character layout as the request, four characters of AppId
            /// followed by four of ParamId.
            /// </summary>
            protected override void ReadFrom(RBAByteReader reader)
            {
                AppId = reader.ReadDecimalFixed(4);
                ParamId = reader.ReadDecimalFixed(4);
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
                writer.Write(AppId, 4);
                writer.Write(ParamId, 4);
            }
        }
    }
}
