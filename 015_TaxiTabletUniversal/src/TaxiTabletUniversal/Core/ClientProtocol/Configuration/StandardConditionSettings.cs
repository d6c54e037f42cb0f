/*
 * Holds a versioned list of standard conditions and reads or writes it as bytes: a two-byte
 * big-endian version, a one-byte count, then each condition in StandardCondition's own layout.
 * Parsing keeps only the conditions that parse successfully and sorts them by condition bit
 * number. The index given to TryGetCondition is therefore a position in that sorted array, not the
 * order in which the conditions were received.
 */
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    public class StandardConditionSettings : IConfigPacket
    {
        /// <summary>
        /// Include in message 1340: Load Standard Coded Conditions
        /// and in message 1350: Load Standard Coded Message Conditions
        /// </summary>
        public int VersionNumber { get; set; }


        private StandardCondition[] _StandardConditions = [];

        public StandardConditionSettings()
        {

        }
        /// <summary>
        /// Overload for Spoon sent Binary Data Format
        /// </summary>
        /// <param name="data"></param>
        public StandardConditionSettings(byte[] data)
        {
            Parse(data);
        }

        /// <summary>
        /// Helper to get a specific Condition
        /// </summary>
        /// <param name="index"></param>
        /// <param name="conditionSetting"></param>
        /// <returns></returns>
        public bool TryGetCondition(uint index, [NotNullWhen(true)] out StandardCondition? conditionSetting)
        {
            // The index is unsigned, so this one upper-bound check covers every out-of-range
            // value.
            if (index >= _StandardConditions.Length)
            {
                conditionSetting = null;
                return false;
            }
            conditionSetting = _StandardConditions[index];
            return true;
        }

        public void Parse(byte[] bytes, ref int byteIndex)
        {
            // The version is big-endian: the bytes 0x01, 0x02 give 258.
            VersionNumber = bytes[byteIndex++] << 8;
            VersionNumber |= bytes[byteIndex++];

            // The count is a single byte, so at most 255 conditions are read.
            int conditionCount = bytes[byteIndex++];
            var conditionList = new System.Collections.Generic.List<StandardCondition>();
            for (int i = 0; i < conditionCount; i++)
            {
                var condition = new StandardCondition();
                // A condition that fails to parse is dropped, and the loop carries on from
                // wherever byteIndex was left.
                if (condition.Parse(bytes, ref byteIndex))
                {
                    //Valid Condition
                    conditionList.Add(condition);
                }
            }

            _StandardConditions= [.. conditionList.OrderBy(x => x.ConditionBitNumber)];
            
        }

        public void Parse(byte[] bytes)
        {
            int byteIndex = 0;
            Parse(bytes, ref byteIndex);
        }

        public void ToStream(Stream stream)
        {
            stream.WriteByte((byte)((VersionNumber >> 0x08) & 0xFF));
            stream.WriteByte((byte)((VersionNumber >> 0x00) & 0xFF));
            // The length is cast to one byte to match the single count byte that Parse reads.
            stream.WriteByte((byte)_StandardConditions.Length); 

            for (int i = 0; i < _StandardConditions.Length; i++)
            {
                _StandardConditions[i].ToStream(stream);
            }
        }

        public byte[] ToByte()
        {
            using (var memoryStream = new MemoryStream())
            {
                ToStream(memoryStream);
                return memoryStream.ToArray();
            }
        }
    }
}
