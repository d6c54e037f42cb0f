namespace Sybeno.RBA.SDK.Message
{
    /// <summary>
    /// Command = 58: Terminal discovery
    /// </summary>
    public class x58_TerminalDiscovery
    {
        [RBAMessage("58.")]
        public class Request : BaseMessage, IRBARequest
        {
            protected override void ReadFrom(RBAByteReader reader)
            {
                // The single field is read and its value ignored.
                reader.ReadDecimalField(1); // must be zero!
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
                // The request body is only the "0" marker.
                writer.Write("0");
            }
        }

        [RBAMessage("58.")]
        public class Response : BaseMessage, IRBAResponse
        {
            /// <summary> 
            /// The terminal serial number, ASCII, 64 bytes.
            /// </summary> 
            public string SerialNumber { set; get; }

            /// <summary>
            /// The terminal MAC address, ASCII(17) hexadecimal, 6 bytes.
            /// </summary> 
            public string MACAddress { set; get; }

            /// <summary>
            /// The terminal IPv4 address, ASCII(15), up to 15 characers.
            /// </summary>
            public string IPAddress { set; get; }

            protected override void ReadFrom(RBAByteReader reader)
            {
                // The order is serial number, MAC address, then IPv4 address. Fields that are
                // missing at the end come back from the reader as whatever it returns at end of
                // data.
                SerialNumber = reader.ReadStringField();
                MACAddress = reader.ReadStringField();
                IPAddress = reader.ReadStringField();
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
                writer.WriteField(SerialNumber);
                writer.WriteField(MACAddress);
                writer.WriteField(IPAddress);
            }
        }

    }
}
