/*
 * Encodes and decodes RBA command 28, which sets a numbered variable. The request carries a
 * response flag, a 0 marker, a six-digit variable id and the value. The response carries a status
 * digit, the 0 marker and the id.
 */
namespace Sybeno.RBA.SDK.Message
{
    /// <summary> 
    /// Command = 28: Set Variable. 
    /// </summary> 
    public class x28_SetVariable
    {

        /// <summary>
        ///  Set Variable (request).
        /// </summary>
        [RBAMessage("28.")]
        public class Request : BaseMessage, IRBARequest
        {
            /// <summary> 
            /// '1' for Terminal to respond. '9' if response is not required. 
            /// </summary> 
            public bool SendResponse { set; get; }

            /// <summary> 
            /// variable number. 
            /// </summary> 
            public int VariableId { set; get; }

            /// <summary> 
            /// value of the variable. 
            /// </summary> 
            public string Value { set; get; }

            protected override void ReadFrom(RBAByteReader reader)
            {
                // Only the character 1 reads as true, so 9 or any other character gives false,
                // while WriteTo sends either 1 or 9.
                SendResponse = reader.ReadStringFixed(1) == "1";
                // The id and value are read only when the marker is 0. Any other marker leaves
                // VariableId at 0 and Value null.
                if (reader.ReadStringFixed(1) == "0")
                {
                    VariableId = (int)reader.ReadDecimalFixed(6);
                    Value = reader.ReadStringField();
                }
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
                writer.Write(SendResponse ? "1" : "9");
                writer.Write("0");
                // The id goes out in a six-character fixed width, which ReadFrom reads back with
                // ReadDecimalFixed(6).
                writer.Write(VariableId, 6);
                writer.Write(Value);
            }
        }

        [RBAMessage("28.")]
        public class Response : BaseMessage, IRBAResponse
        {
            private StatusEnum _status;

            /// <summary>
            /// ReadFrom casts the leading status digit straight to this enum, so 5 becomes
            /// InvalidID.
            /// </summary>
            public enum StatusEnum
            {
                Successful = 2,
                Error = 3,
                InsufficientMemory = 4,
                InvalidID = 5,
                NoData = 6
            }

            public StatusEnum Status
            {
                get { return _status; }
                set { _status = value; }
            }

            public int VariableId
            {
                get { return _variableId; }
                set { _variableId = value; }
            }
            private int _variableId;

            protected override void ReadFrom(RBAByteReader reader)
            {
                Status = (StatusEnum)reader.ReadDecimalFixed(1);
                if (reader.ReadStringFixed(1) == "0")
                {
                    // This reads the id as six fixed digits, as WriteTo sends it.
                    VariableId = (int)reader.ReadDecimalFixed(6);
                }
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
                // The status goes out as one digit followed by the 0 marker, which is the layout
                // ReadFrom checks for.
                writer.Write((decimal)(int)Status, 1);
                writer.Write("0");
                writer.Write(VariableId, 6);
            }
        }

    }
}
