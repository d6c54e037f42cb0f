/*
 * Holds one coded condition and converts it to and from a compact byte layout: a packed byte that
 * combines the condition bit number with two flag bits, an alias byte, an optional PRCM bit number
 * byte, then a null-terminated description. ToStream writes that layout and ToByte collects it
 * into an array. Parse reads it back from a byte array and advances a shared index, so a caller
 * can read several conditions in a row from one buffer. Parse reports failure by returning false
 * rather than throwing.
 */
using System;
using System.IO;
using System.Text;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    public class StandardCondition
    {
        /// <summary>
        /// These are the two top bits of the first wire byte; the low six bits (0 to 63) carry the
        /// condition bit number.
        /// </summary>
        [Flags]
        private enum BitMask
        {
            SuppressForCover = 0b_100_0000,
            PRCMBitPresent = 0b_1000_0000,
        }

        private bool _suppressInCoverJob;
        private bool _PRCMBitNumberPresent;
        private byte _conditionAlias=0;

        /// <summary>
        /// Stays at -1 until it is set or parsed.
        /// </summary>
        private int _conditionBitNumber=-1;
        private int _PRCMBitNumber = -1;

        public int ConditionBitNumber { get=>_conditionBitNumber; set => _conditionBitNumber=value; }

        public bool SuppressInCoverJob { get=>_suppressInCoverJob; set=> _suppressInCoverJob=value; }
       
        public bool PRCMBitNumberPresent 
        { get => _PRCMBitNumberPresent; set => _PRCMBitNumberPresent=value; }

        /// <summary>
        /// Setting the number keeps PRCMBitNumberPresent in step: any value other than -1 marks it
        /// present, and -1 clears it. Setting PRCMBitNumberPresent directly does not change the
        /// number.
        /// </summary>
        public int PRCMBitNumber 
        { 
            get => _PRCMBitNumber; 
            set
            {
                _PRCMBitNumber=value;
                if(value!=-1)
                {
                    _PRCMBitNumberPresent=true;
                }
                else
                {
                    _PRCMBitNumberPresent=false;
                }
            }
        }
        /// <summary>
        /// The alias is stored as a single byte and decoded as UTF-8, so a byte in the ASCII range
        /// gives a one-character string.
        /// </summary>
        public string ConditionAlias { get => Encoding.UTF8.GetString(new byte[] { _conditionAlias }); }

        public string ConditionDescription { get; set; } = "";

        public StandardCondition()
        {
        }

        public void ToStream(Stream stream)
        {
            // Starts from the condition bit number and then forces bits 6 and 7 to match the two
            // flags. Example: bit number 5 with both SuppressInCoverJob and PRCM present gives
            // 0b1100_0101, which is 0xC5.
            int bitMask=_conditionBitNumber;

            if (_suppressInCoverJob)
            {
                bitMask |= (int)BitMask.SuppressForCover;
            }
            else
            {
                bitMask &= ~((int)BitMask.SuppressForCover);
            }
         

            if (_PRCMBitNumberPresent)
            {
                bitMask |= (int)BitMask.PRCMBitPresent;
            }
            else
            {
                bitMask &= ~((int)BitMask.PRCMBitPresent);
            }

            stream.WriteByte((byte)bitMask);
            stream.WriteByte(_conditionAlias);
           
            // The PRCM byte is written only when flagged, and only its low byte is kept. Parse
            // relies on the same flag bit to decide whether to consume this byte.
            if (_PRCMBitNumberPresent)
            {
                stream.WriteByte((byte)_PRCMBitNumber);
            }
            
            var ntext = new NullTerminatedText(ConditionDescription);
            ntext.ToStream(stream);
        }

        public byte[] ToByte()
        {
            using (var memoryStream = new MemoryStream())
            {
                ToStream(memoryStream);
                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Overload for data stream
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns>True if successful</returns>
        public bool Parse(byte[] bytes)
        {
            int byteIndex = 0;
            return Parse(bytes, ref byteIndex);

        }
        /// <summary>
        /// Parses a condition starting at byteIndex, advancing it past the condition.
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns>True if successful</returns>
        public bool Parse(byte[] bytes, ref int byteIndex)
        {
            // A read past the end of the array throws, and the catch turns that into false;
            // byteIndex may by then have moved part-way into the condition.
            try
            {
                int bitMask = (bytes[byteIndex++]);


                // Clearing the two flag bits leaves the bit number. Example: 0xC5 gives bit number
                // 5 with suppress set and PRCM present.
                _conditionBitNumber = (bitMask) & ~((int)(BitMask.SuppressForCover | BitMask.PRCMBitPresent));
                _suppressInCoverJob = (((bitMask) & (int)BitMask.SuppressForCover)  > 0);
                _PRCMBitNumberPresent = (((bitMask) & (int)BitMask.PRCMBitPresent) > 0);

                _conditionAlias = bytes[byteIndex++];

                // -1 marks an absent PRCM number, the same convention the setter uses.
                _PRCMBitNumber = _PRCMBitNumberPresent ? bytes[byteIndex++] : -1;

                // The description is read from the current byteIndex, which is passed by reference
                // so it moves past the text.
                var descriptionNText = new NullTerminatedText();
                descriptionNText.Parse(bytes, ref byteIndex);
                ConditionDescription = descriptionNText.Text;
                
                //
                // Message All Good
                //
                return true;
            }
            catch
            {
                //
                // Corrupt Data
                //
                return false;
            }
        }

       
    }
}
