namespace Sybeno.RBA.SDK
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Byte-by-byte state machine. A lone 0x06 reports a positive response and a lone 0x15 a
    /// negative one; other bytes outside a frame are ignored.
    /// </summary>
    public class FrameParser
    {

        private const int MAXIMUM_MESSAGE_DATA_LENGTH = 247;

        public delegate void MessageDelegate(string identifier, byte[] data, byte[] rawData);

        private enum Stage { STX, MessageData, ETX, LRC };

        private Stage _stage;

        private string _identifier;
        private List<byte> _data;

        private List<byte> _rawData;

        private byte _calculatedLRC;

        public event Action<string> OnError;
        public event MessageDelegate OnMessage;
        public event Action<bool> OnResponse;

        /// <summary>
        /// Only the first count bytes are fed, so partial serial reads can be passed with their
        /// read length.
        /// </summary>
        public void Add(byte[] bytes, int count)
        {
            for (int i = 0; i < count; i++)
                Add(bytes[i]);
        }

        void Response(bool positive)
        {
            if (OnResponse != null)
                OnResponse(positive);

            _stage = Stage.STX;
        }

        void Error(string s)
        {
            if (OnError != null)
                OnError(s);
            _stage = Stage.STX;
        }

        void Add(byte b)
        {
            switch(_stage)
            {
                case Stage.STX:
                    {
                        if (b == 0x02)
                        {
                            // A new STX discards any partial state and starts a fresh LRC that
                            // excludes STX, matching FrameGenerator.
                            _calculatedLRC = 0;
                            _data = new List<byte>();
                            _rawData = new List<byte>() { b };
                            _identifier = "";
                            _stage = Stage.MessageData;
                        }
                        else if (b == 0x06)
                        {
                            Response(true);
                        }
                        else if (b == 0x15)
                        {
                            Response(false);
                        }
                    }
                    break;
                case Stage.MessageData:
                    {
                        // ETX is XORed into the LRC before the switch to the LRC stage, as the
                        // generator includes it.
                        _calculatedLRC ^= b;
                        _rawData.Add(b);
                        if (b == 0x03)
                        {
                            _stage = Stage.LRC;
                        }
                        else
                        {
                            // Every byte between STX and ETX is appended to both the identifier
                            // and the data.
                            _identifier += (char)b;
                            _data.Add(b);
                        }
                    }
                    break;
                case Stage.ETX:
                    break;
                // The byte after ETX is the checksum; the parser returns to waiting for STX
                // whether or not it matches.
                case Stage.LRC:
                    _stage = Stage.STX;
                    _rawData.Add(b);
                    if (b == _calculatedLRC)
                    {
                        if (OnMessage != null)
                            OnMessage(_identifier, _data.ToArray(), _rawData.ToArray());
                    }
                    else Error("Expected ETX");
                    break;
            }
        }
    }
}
