/*
 * Encodes and decodes RBA command 29, which fetches a numbered variable. The request sends a
 * two-character 00 prefix and a six-digit id. The response returns a status digit, a 0 marker, the
 * id and the value.
 */
namespace Sybeno.RBA.SDK.Message
{
    /// <summary> 
    /// Command = 29: Get Variable. 
    /// </summary> 
    public class x29_GetVariable
    {
        [RBAMessage("29.")]
        public class Request : BaseMessage, IRBARequest
        {
            private int _variableId;
            public int VariableId
            {
                get { return _variableId; }
                set { _variableId = value; }
            }

            protected override void ReadFrom(RBAByteReader reader)
            {
                // The id is read only after a 00 prefix, so any other prefix leaves VariableId at
                // 0.
                if (reader.ReadStringFixed(2) == "00")
                {
                    VariableId = (int)reader.ReadDecimalFixed(6);
                }
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
                writer.Write("00");
                writer.Write(VariableId, 6);
            }
        }

        /// <summary>
        ///  Get Variable (response).
        /// </summary>
        [RBAMessage("29.")]
        public class Response : BaseMessage, IRBAResponse
        {
            public enum StatusEnum
            {
                Successful = 2,
                Error = 3,
                InsufficientMemory = 4,
                InvalidID = 5,
                NoData = 6
            }

            public StatusEnum Status { set; get; }
            public int VariableId { set; get; }
            public string Value { set; get; }

            /// <summary>
            /// Status 2, marker 0, id 000042 and value ABC give Successful, 42 and ABC. Without the
            /// 0 marker, VariableId stays 0 and Value stays null.
            /// </summary>
            protected override void ReadFrom(RBAByteReader reader)
            {
                Status = (StatusEnum)reader.ReadDecimalFixed(1);
                if (reader.ReadStringFixed(1) == "0")
                {
                    VariableId = (int)reader.ReadDecimalFixed(6);
                    Value = reader.ReadStringField();
                }
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
                writer.Write((decimal)(int)Status, 1);
                writer.Write("0");
                writer.Write(VariableId, 6);
                writer.Write(Value);
            }
        }
    }
}
