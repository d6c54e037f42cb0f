/*
 * Models a MegTax meter frame kept in one growable byte buffer, together with subclasses that read
 * fields out of particular frame types. Incoming bytes are appended with AddMessageBytes. A reader
 * then checks IsComplete and IsValid, reads MessageType to choose a subclass, and calls
 * MessageProcessed or SkipToNextMessage to drop used or bad bytes. The header holds a sequence
 * byte at index 1, the length from bytes 2 and 3, and a two-character type code at indexes 4 and
 * 5, and a two-byte checksum ends the frame. When trimming, byte value 2 marks a frame start, and
 * subclasses split the payload characters on '|' into letter-tagged fields.
 */
using System;
using System.Linq;

namespace TaxiTabletUniversal.Core.Devices
{
    // base meter message
    public class BaseMegTaxMeterMessage
    {
        /// <summary>
        /// Guards the methods that replace the buffer; each one builds a new array and swaps
        /// MessageData while holding this lock, whereas the getters read without it.
        /// </summary>
        private readonly object SyncLock = new object();

        /// <summary>
        /// The frame length is the sum of bytes 2 and 3, so 0x00 and 0x1A give 26 and the largest
        /// possible value is 510. A buffer of four bytes or fewer gives 0, which IsComplete treats
        /// as not complete.
        /// </summary>
        public ushort MessageLength
        {
            get
            {
                if (MessageData.Length > 4)
                    return (ushort)(MessageData[2] + MessageData[3]);
                else
                    return 0;
            }
        }
        public uint SequenceNumber
        {
            get
            {
                if (MessageData.Length > 2)
                    return MessageData[1];
                else
                    return 0;
            }
        }
        /// <summary>
        /// Reads bytes 4 and 5 as characters and maps the pair, so '0' and 'A' give "0A", which is
        /// MeterStatus. A short buffer or an unknown pair gives NotSet, and an exception while
        /// building the pair empties the buffer.
        /// </summary>
        public MegTaxMessageType MessageType
        {
            get
            {
                if (MessageData.Length > 5)
                {
                    try
                    {
                        return GetMessageType(ToHex(new byte[] { MessageData[4], MessageData[5] }));
                    }
                    catch
                    {
                        MessageData = Array.Empty<byte>();
                    }
                }

                return MegTaxMessageType.NotSet;
            }
        }
        public byte[] MessageData { get; set; }


        // constructor
        public BaseMegTaxMeterMessage()
        {
            MessageData = Array.Empty<byte>();
        }
        public BaseMegTaxMeterMessage(byte[] message)
        {
            MessageData = message;
        }

        public bool IsComplete
        {
            get
            {
                // A frame is complete once the buffer holds at least MessageLength bytes; any
                // extra bytes belong to the next frame and stay in place.
                return MessageLength > 0 && MessageData.Length >= MessageLength;
            }
        }
        public bool IsValid
        {
            get
            {
                // IsComplete is tested first, so the checksum copy never reads past the end of a
                // short buffer.
                return IsComplete && IsChecksumCorrect();
            }
        }

        /// <summary>
        /// Sums every frame byte before the last two and compares the big-endian result with those
        /// two bytes. For example, a sum of 0x0123 must be followed by 0x01 and then 0x23.
        /// </summary>
        public bool IsChecksumCorrect()
        {

            if (MessageData.Length > 3 && MessageLength > 2)
            {
                // to start calc we need to start with the sync
                byte[] l_byWork = new byte[MessageLength];
                // The work array has MessageLength slots, but only the first MessageLength - 2 are
                // filled; the two zero slots left over don't change the sum.
                Buffer.BlockCopy(MessageData, 0, l_byWork, 0, MessageLength - 2);

                var checkSum = CalculateCheckSum(l_byWork);

                if (checkSum.Length == 2 && MessageData[MessageLength - 2] == checkSum[0] && MessageData[MessageLength - 1] == checkSum[1])
                    return true;
                else
                    return false;
            }

            return false;
        }
        /// <summary>
        /// Drops the current frame plus the one byte after it and keeps the rest. For example, a
        /// 40-byte buffer with MessageLength 26 keeps the 13 bytes from index 27. If nothing would
        /// remain, or the length is 0, the buffer is emptied.
        /// </summary>
        public bool MessageProcessed()
        {
            // remove the processed messages
            lock (SyncLock)
            {
                if (MessageLength > 0 && MessageLength + 1 < MessageData.Length)
                {
                    byte[] working = new byte[MessageData.Length - (MessageLength + 1)];
                    Buffer.BlockCopy(MessageData, MessageLength + 1, working, 0, working.Length);

                    MessageData = working;
                }
                else
                {
                    MessageData = Array.Empty<byte>();
                }
            }

            return true;
        }
        /// <summary>
        /// Searching from index 1 skips the current start byte and trims the buffer to the next
        /// byte of value 2. If no such byte follows, the buffer is emptied.
        /// </summary>
        public void SkipToNextMessage()
        {
            lock (SyncLock)
            {
                int startIndex = Array.IndexOf(MessageData, (byte)2, 1);

                if (startIndex > -1)
                {
                    byte[] working = new byte[MessageData.Length - startIndex];
                    Buffer.BlockCopy(MessageData, startIndex, working, 0, working.Length);

                    MessageData = working;
                }
                else
                {
                    MessageData = Array.Empty<byte>();
                }
            }
        }

        /// <summary>
        /// An empty buffer adopts the incoming array as is. Otherwise, bytes before the first value
        /// 2 are discarded and the new bytes are appended, so [0x41, 0x02, 0x30] plus [0x31]
        /// becomes [0x02, 0x30, 0x31]. If no 2 is present, nothing is discarded. Always returns
        /// true.
        /// </summary>
        public bool AddMessageBytes(byte[] bytes)
        {
            lock (SyncLock)
            {
                // confirm the array is not empty
                if (MessageData.Length == 0)
                {
                    MessageData = bytes;
                }
                else
                {
                    int startIndex = Array.IndexOf(MessageData, (byte)2);

                    if (startIndex < 0) startIndex = 0;

                    byte[] newArray = new byte[MessageData.Length - startIndex + bytes.Length];

                    Buffer.BlockCopy(MessageData, startIndex, newArray, 0, MessageData.Length - startIndex);

                    Buffer.BlockCopy(bytes, 0, newArray, MessageData.Length - startIndex, bytes.Length);

                    MessageData = newArray;
                }
            }

            return true;
        }

        /// <summary>
        /// Adds the bytes into an unsigned 16-bit total that wraps past 65535, then returns it as
        /// two bytes with the high byte first. The reverse is needed on little-endian hosts, where
        /// BitConverter puts the low byte first.
        /// </summary>
        public byte[] CalculateCheckSum(byte[] data)
        {
            UInt16 l_csum = 0;
            foreach (byte b in data)
            {
                l_csum += b;
            }

            byte[] b2 = BitConverter.GetBytes(l_csum);

            if (BitConverter.IsLittleEndian) Array.Reverse(b2);

            return b2;
        }

        /// <summary>
        /// Maps the byte to the character with the same code, so 0x59 gives "Y"; if the conversion
        /// fails, the catch leaves an empty string.
        /// </summary>
        public string ToAscci(byte value)
        {
            string newValue = string.Empty;

            try
            {
                newValue = Convert.ToChar(value).ToString();
            }
            catch (Exception)
            {

            }

            return newValue;
        }
        /// <summary>
        /// Appends each byte as its same-code character; if a conversion fails partway, the
        /// characters gathered so far are returned.
        /// </summary>
        public string ToAscci(byte[] bytes)
        {
            string newValue = string.Empty;

            try
            {
                foreach (byte b in bytes)
                {
                    newValue = string.Concat(newValue, Convert.ToChar(b));
                }
            }
            catch (Exception)
            {

            }

            return newValue;
        }
        /// <summary>
        /// Builds the same character string as ToAscci, not hexadecimal digits, which is what lets
        /// MessageType compare the raw code bytes against the two-character cases.
        /// </summary>
        public string ToHex(byte[] bytes)
        {
            string newValue = string.Empty;

            try
            {
                foreach (byte b in bytes)
                {
                    newValue = string.Concat(newValue, Convert.ToChar(b));
                }
            }
            catch (Exception)
            {

            }

            return newValue;
        }


        /// <summary>
        /// Any two-character code not listed, including lowercase forms of the letter codes, maps
        /// to NotSet.
        /// </summary>
        private MegTaxMessageType GetMessageType(string value)
        {
            switch (value)
            {
                case "00":
                    return MegTaxMessageType.RQTerminalPresent;
                case "01":
                    return MegTaxMessageType.TerminalPresent;
                case "08":
                    return MegTaxMessageType.DriverLogon;
                case "06":
                    return MegTaxMessageType.MDTDriverLogonToMeter;
                case "16":
                    return MegTaxMessageType.MDTToMeterBaseLogonDenied;
                case "02":
                    return MegTaxMessageType.SetClock;
                case "1E":
                    return MegTaxMessageType.NoShowMeter;
                case "1F":
                    return MegTaxMessageType.NoShowMeterAck;
                case "49":
                    return MegTaxMessageType.CancelTrip;
                case "46":
                    return MegTaxMessageType.CancelTripAck;
                case "03":
                    return MegTaxMessageType.RelayOff;
                case "21":
                    return MegTaxMessageType.PrintTest;
                case "48":
                    return MegTaxMessageType.MeterAction;
                case "4A":
                    return MegTaxMessageType.MeterActionAck;
                case "47":
                    return MegTaxMessageType.ExtendedMeterAction;
                case "4B":
                    return MegTaxMessageType.ExtendedMeterActionAck;
                case "07":
                    return MegTaxMessageType.RequestStatus;
                case "0A":
                    return MegTaxMessageType.MeterStatus;
                case "25":
                    return MegTaxMessageType.PassengerEvent;
                case "44":
                    return MegTaxMessageType.CancelPassenger;
                case "45":
                    return MegTaxMessageType.CancelPassengerAck;
                case "28":
                    return MegTaxMessageType.FTJData;
                default:
                    return MegTaxMessageType.NotSet;
            }
        }
    }


    public class CancelPassengerAck : BaseMegTaxMeterMessage
    {
        /// <summary>
        /// Returns the text after the first '|' field that starts with C, so the field "C1234"
        /// gives "1234". The result is empty when there is no such field.
        /// </summary>
        public string CustomerCardNumber
        {
            get
            {
                if (CommandString.Length > 0)
                {
                    foreach (string part in CommandString.Split('|'))
                    {
                        if (part.StartsWith("C"))
                        {
                            return part.Substring(1);
                        }
                    }
                }

                return string.Empty;
            }
        }
        /// <summary>
        /// True only when the first field starting with S is exactly "S0"; "S1", "S01" or a missing
        /// S field all give false.
        /// </summary>
        public bool IsSuccessful
        {
            get
            {
                if (CommandString.Length > 0)
                {
                    foreach (string part in CommandString.Split('|'))
                    {
                        if (part.StartsWith("S"))
                        {
                            return part.Substring(1) == "0";
                        }
                    }
                }

                return false;
            }
        }
        /// <summary>
        /// Decodes MessageLength - 6 bytes from index 5, the second type-code byte, as characters.
        /// For MessageLength 26, that is the 20 bytes at indexes 5 to 24.
        /// </summary>
        public string CommandString
        {
            get
            {
                if (MessageData.Length > 6)
                {
                    // get the command element
                    byte[] workingArray = new byte[MessageLength - 6];

                    Buffer.BlockCopy(MessageData, 5, workingArray, 0, MessageLength - 6);

                    return ToAscci(workingArray);
                }

                return string.Empty;
            }
        }

        // constructor
        public CancelPassengerAck(byte[] data) : base(data) { }
    }


    public class CancelTripAck : BaseMegTaxMeterMessage
    {
        public string CommandString
        {
            get
            {
                if (MessageData.Length > 6)
                {
                    // get the command element
                    byte[] workingArray = new byte[MessageLength - 6];

                    Buffer.BlockCopy(MessageData, 5, workingArray, 0, MessageLength - 6);

                    return ToAscci(workingArray);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Takes the first '|' field and drops its first two characters, so the field "ab123" gives
        /// "123". A first field of two characters or fewer gives an empty string.
        /// </summary>
        public string jobNumber
        {
            get
            {
                string jobNo = "";

                var parts = this.CommandString.Split('|');

                if (parts.Count() > 0)
                {
                    var jobPart = parts[0];

                    if (!string.IsNullOrWhiteSpace(jobPart) && jobPart.Length > 2) jobNo = jobPart.Substring(2);

                }

                return jobNo;
            }
        }
        /// <summary>
        /// True when the second field's second character is '0', so "S0" and "S05" both count. With
        /// fewer than two fields the result is false.
        /// </summary>
        public bool Successfull
        {
            get
            {
                bool successfull = false;

                var parts = this.CommandString.Split('|');

                if (parts.Count() > 1)
                {
                    var jobPart = parts[1];

                    if (!string.IsNullOrWhiteSpace(jobPart) && jobPart.Length > 1 && jobPart[1] == '0') successfull = true;
                }

                return successfull;
            }
        }

        // constructor
        public CancelTripAck(byte[] data) : base(data) { }
    }

    public class DriverLogonMessage : BaseMegTaxMeterMessage
    {

        /// <summary>
        /// Needs more than 49 bytes, then reads the 30 bytes at indexes 19 to 48 as characters and
        /// trims whitespace from both ends.
        /// </summary>
        public string DriverCardNumber
        {
            get
            {
                if (MessageData.Length > 49)
                {
                    // get the command element
                    byte[] workingArray = new byte[30];

                    Buffer.BlockCopy(MessageData, 19, workingArray, 0, 30);

                    return ToAscci(workingArray).Trim();
                }

                return string.Empty;
            }
        }

        // constructor
        public DriverLogonMessage(byte[] data) : base(data) { }
    }

    public class ExtendedMeterActionAck : BaseMegTaxMeterMessage
    {
        /// <summary>
        /// True only when the byte at index 6 is the character Y; a buffer of six bytes or fewer
        /// gives false.
        /// </summary>
        public bool IsActionValid
        {
            get
            {
                if (MessageData.Length > 6)
                {
                    return ToAscci(MessageData[6]) == "Y";
                }

                return false;
            }
        }

        // constructor
        public ExtendedMeterActionAck(byte[] data) : base(data) { }
    }

    public class FTJDataMessage : BaseMegTaxMeterMessage
    {
        public int LengthInMeters
        {
            get
            {
                if (CommandString.Length > 0)
                {
                    foreach (string part in CommandString.Split('|'))
                    {
                        if (part.StartsWith("L"))
                        {
                            // A field that is only the letter, or has non-digits after it, makes
                            // Convert.ToInt32 throw FormatException to the caller. A value outside
                            // the int range throws OverflowException.
                            return Convert.ToInt32(part.Substring(1));
                        }
                    }
                }

                return 0;
            }
        }

        public string TripId
        {
            get
            {
                if (CommandString.Length > 0)
                {
                    foreach (string part in CommandString.Split('|'))
                    {
                        if (part.StartsWith("I"))
                        {
                            return part.Substring(1);
                        }
                    }
                }

                return string.Empty;
            }
        }

        public int PriceInSEK
        {
            get
            {
                if (CommandString.Length > 0)
                {
                    foreach (string part in CommandString.Split('|'))
                    {
                        if (part.StartsWith("P"))
                        {
                            return Convert.ToInt32(part.Substring(1));
                        }
                    }
                }

                return 0;
            }
        }

        public int InvoiceAmountInSEK
        {
            get
            {
                if (CommandString.Length > 0)
                {
                    foreach (string part in CommandString.Split('|'))
                    {
                        if (part.StartsWith("J"))
                        {
                            return Convert.ToInt32(part.Substring(1));
                        }
                    }
                }

                return 0;
            }
        }

        public int CashInVehicleSEK
        {
            get
            {
                if (CommandString.Length > 0)
                {
                    foreach (string part in CommandString.Split('|'))
                    {
                        if (part.StartsWith("C"))
                        {
                            return Convert.ToInt32(part.Substring(1));
                        }
                    }
                }

                return 0;
            }
        }

        public int TimeInSeconds
        {
            get
            {
                if (CommandString.Length > 0)
                {
                    foreach (string part in CommandString.Split('|'))
                    {
                        if (part.StartsWith("T"))
                        {
                            return Convert.ToInt32(part.Substring(1));
                        }
                    }
                }

                return 0;
            }
        }

        /// <summary>
        /// Uses the same slice as the acknowledgement classes: MessageLength - 6 bytes from index
        /// 5, read as characters.
        /// </summary>
        public string CommandString
        {
            get
            {
                if (MessageData.Length > 6)
                {
                    // get the command element
                    byte[] workingArray = new byte[MessageLength - 6];

                    Buffer.BlockCopy(MessageData, 5, workingArray, 0, MessageLength - 6);

                    return ToAscci(workingArray);
                }

                return string.Empty;
            }
        }

        // constructor
        public FTJDataMessage(byte[] data) : base(data) { }
    }
}
