/*
 * Maps numeric codes to frequent strings and back, loaded from a configuration packet that holds a
 * count followed by code/text pairs, read and written with the base class's Serialize and
 * Deserialize helpers. _texts answers decoding lookups and _codes answers encoding lookups;
 * DeserializeOne rebuilds both.
 */
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace TaxiTabletUniversal.Core.ClientProtocol.Compression
{
    public class CompressedTextRepository : BinarySerializer, IConfigPacket, IEnumerable
    {
        private Dictionary<int, string> _texts = new Dictionary<int, string>();
        private Dictionary<string, int> _codes = new Dictionary<string, int>();

        #region Constructors
        public CompressedTextRepository()
        {
        }

        public CompressedTextRepository(byte[] data)
        {
            Parse(data);
        }
        #endregion Constructors

        #region Comrpession
        public string GetUncompressedText(int code)
        {
            // An unknown code yields an empty string rather than null.
            _texts.TryGetValue(code, out var value);
            return value ?? "";
        }

        #endregion Compression

        #region Packet Processing
        public override void SerializeOne(Stream stream)
        {
            // Only the code-to-text map is written; the reverse map is rebuilt from it when the
            // packet is parsed.
            Serialize(_texts.Count, stream);
            foreach (int key in _texts.Keys)
            {
                string value = _texts[key];
                Serialize(key, stream);
                Serialize(value, stream);
            }
        }

        public void Parse(byte[] buffer)
        {
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                DeserializeOne(stream);
            }
        }

        public override void DeserializeOne(Stream stream)
        {
            _texts = new Dictionary<int, string>();
            _codes = new Dictionary<string, int>();

            int count = 0;
            Deserialize(ref count, stream);
            for (int i = 0; i < count; i++)
            {
                int code = 0;
                string value = "";
                Deserialize(ref code, stream);
                Deserialize(ref value, stream);
                _texts[code] = value;
                // When several codes share a text, the first one parsed is used for encoding,
                // while every code still decodes.
                if (!_codes.ContainsKey(value))
                {
                    _codes[value] = code;
                }
            }
        }

        public int GetCompressionCode(string value)
        {
            // -1 means there is no entry, and callers then send the text raw.
            if (_codes.TryGetValue(value, out var code))
            {
                return code;
            }

            return -1;
        }

        /// <summary>
        /// Enumerates KeyValuePair&lt;int, string&gt; entries of the code-to-text map.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return _texts.GetEnumerator();
        }
        #endregion Packet Processing
    }
}
