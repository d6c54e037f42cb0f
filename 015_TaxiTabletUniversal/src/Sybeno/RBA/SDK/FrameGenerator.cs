using Sybeno.RBA.SDK.Message;
using System.Collections.Generic;

namespace Sybeno.RBA.SDK
{
    /// <summary>
    /// Builds frames as STX, identifier, data, ETX, then the LRC. Frames accumulate, so each
    /// Push(message) appends to FrameBytes.
    /// </summary>
    public class FrameGenerator
    {
        List<byte> _bytes = new List<byte>();

        private byte _lrc;

        public FrameGenerator()
        {
        }

        public byte[] FrameBytes
        {
            get
            {
                return _bytes.ToArray();
            }
        }

        /// <summary>
        /// Every byte sent through here goes into the LRC; STX and the LRC byte itself are added
        /// directly so they stay out of it.
        /// </summary>
        private void Push(byte b)
        {
            _lrc ^= b;
            _bytes.Add(b);
        }

        public void Push(BaseMessage message)
        {
            // The LRC is reset per message: the XOR of identifier, data and ETX. Example:
            // identifier and data bytes 0x31 and ETX 0x03 give 0x32.
            _lrc = 0;
            // STX
            _bytes.Add(0x02);
            // 4-byte Identifier
            for (int i = 0; i < message.Identifier.Length; i++)
                Push((byte)message.Identifier[i]);
            // data
            var data = message.Data;
            for (int i = 0; i < data.Length; i++)
                Push(data[i]);
            // ETX
            Push(0x03);
            // LRC
            _bytes.Add(_lrc);
        }
    }
}
