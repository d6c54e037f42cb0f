using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Xml.Serialization;

namespace Sybeno.RBA.SDK.Message
{
    /// <summary> 
    /// Command = 33: EMV
    /// </summary> 
    public class x33_EMV
    {
        /// <summary>
        /// EMV Transaction Sub Commands
        /// </summary>
        public enum SubCommandEnum
        {
            TransactionInitiation = 0,
            Status = 1,
            Track2EquivalentData = 2,
            AuthorizationRequest = 3,
            AuthorizationResponse = 4,
            AuthorizationConfirmation = 5,
            TerminalCapabilities = 6,
            SetVariables = 7,
            SetTagData = 8,
            GetTagData = 9
        }

        /// <summary> 
        /// EMV Tag Data Object 
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class TagData
        {
            /// <summary> 
            /// true if it is if tag prefix is "T" otherwise "D" 
            /// </summary>
            public bool EMV { set; get; }

            /// <summary> 
            /// EMV Tag to retrieve. 
            /// </summary>
            public string TagID { set; get; }

            /// <summary>
            /// the tagID with EMV prefix character (D or T) at the start.
            /// </summary>
            public string FullTagID => (EMV ? "T" : "D") + TagID;

            /// <summary> 
            /// is included only for Proprietary data tags: hexadecimal data. For EMV data tags, this field is not included. 
            /// </summary>
            [DisallowNull]
            public byte[]? HexData { set; get; }

            /// <summary> 
            /// Ascii data to write back to terminal 
            /// </summary>
            [DisallowNull]
            public string? AsciiData { set; get; }

            /// <summary>
            /// display data as string. 
            /// </summary>
            [DisallowNull]
            public string? RawData { set; get; }

            /// <summary> 
            /// Initializes a new instance of the TagData class. 
            /// </summary> 
            public TagData()
            {
                TagID = "";
            }

            /// <summary> 
            /// Initializes a new instance of the TagData class. 
            /// </summary> 
            public TagData(bool emv, string tagId, Object toString)
            {
                this.EMV = emv;
                TagID = tagId;
                AsciiData = toString.ToString();
            }

            /// <summary> 
            /// Initializes a new instance of the TagData class. 
            /// </summary> 
            public TagData(bool emv, string tagId, byte[] hexData)
            {
                this.EMV = emv;
                TagID = tagId;
                this.HexData = hexData;
            }

            /// <summary> 
            /// Write this object in packet form. 
            /// </summary> 
            /// <param name="writer"> 
            /// Message Writer. 
            /// </param> 
            public void WriteTo(RBAByteWriter writer)
            {
                WriteRaw(writer);
                writer.WriteFieldSeperator();
            }

            private void WriteRaw(RBAByteWriter writer)
            {
                // The wire form of a tag is prefix, id, ':', two-digit hex length, ':', then 'h'
                // plus hex digits or 'a' plus text.
                writer.Write(EMV ? "T" : "D");
                writer.Write(TagID);
                writer.Write(":");
                if (HexData != null)
                {
                    // The length is the byte count, not the hex character count, so 3 bytes give
                    // "03" followed by 6 hex digits.
                    writer.Write(HexData.Length.ToString("X2"));
                    writer.Write(":");
                    writer.Write("h");
                    writer.Write(ArrayExtensions.HexifyUpper(HexData, HexData.Length));
                }
                else
                {
                    // AsciiData must be set when HexData is null, otherwise this throws. The
                    // length is in characters, and "X2" gives more than two digits above 255.
                    writer.Write(AsciiData.Length.ToString("X2"));
                    writer.Write(":");
                    writer.Write("a");
                    writer.Write(AsciiData);
                }
            }

            /// <summary> 
            /// Read this object in packet form. 
            /// </summary> 
            /// <param name="reader"> 
            /// Message Reader. 
            /// </param> 
            public void ReadFrom(RBAByteReader reader)
            {
                EMV = reader.ReadStringFixed(1) == "T";
                TagID = reader.ReadStringField(':');
                // The length is hex, so "0A" means 10. A non-hex value makes int.Parse throw.
                int length = int.Parse(reader.ReadStringField(':'), System.Globalization.NumberStyles.HexNumber);
                string data = reader.ReadStringField();
                bool hexData = false;
                int start = 0;
                // The checks below infer the encoding from how the field length compares with the
                // declared length.
                if (length == 0 && data.Length == 0)
                {
                    hexData = false;
                    start = 0;
                }
                else if (length == data.Length - 1)
                {
                    hexData = false;
                    start = 1;
                }
                else if (length * 2 == data.Length - 1)
                {
                    hexData = data[0] == 'h';
                    start = 1;
                }
                else if (length * 2 == data.Length)
                {
                    // Guess that it is hexadecimal
                    hexData = true;
                    foreach (var d in data)
                    {
                        if ("0123456789ABCDEF".IndexOf(d) == -1)
                        {
                            hexData = false;
                            break;
                        }
                    }
                }

                // If none of the cases matched, start stays 0 and the whole field is kept as text.
                RawData = data.Substring(start);
                if (hexData)
                {
                    HexData = ArrayExtensions.Unhexify(RawData);
                }
                else
                {
                    AsciiData = RawData;
                }
                // For hex tags, AsciiData is filled with the bytes decoded as UTF-8, so both
                // properties are set.
                if (AsciiData == null && HexData != null)
                {
                    AsciiData = Encoding.UTF8.GetString(HexData, 0, HexData.Length);
                }
            }

            public override string ToString()
            {
                var bw = new RBAByteWriter();
                WriteRaw(bw);
                // This is the wire form without the trailing field separator that WriteTo adds.
                return Encoding.UTF8.GetString(bw.Data, 0, bw.Data.Length);
            }
        }

        /// <summary>
        /// x33_EMV Tag List 
        /// </summary>
        public class TagList
        {
            /// <summary>
            /// Indexed by tag name - note that access to this is directly or via the ByTag indexer, because we synchronise it with
            /// the _OrderedData list.
            /// </summary>
            public Dictionary<string, TagData> ByTag { get; } = new Dictionary<string, TagData>();

            /// <summary>
            /// Keeps insertion order for writing. ByTag only keeps the last tag for each FullTagID,
            /// while this list keeps every tag.
            /// </summary>
            private readonly List<TagData> _OrderedData = new List<TagData>();

            /// <summary> 
            /// Initializes a new instance of the TagList class. 
            /// </summary> 
            public TagList()
            { }

            /// <summary> 
            /// Initializes a new instance of the TagList class. 
            /// </summary> 
            public TagList(byte[] data)
            {
                ReadFrom(new RBAByteReader(data));
            }

            /// <summary> 
            /// Parse the tag list from a string. 
            /// </summary> 
            public TagList(string data) : this(Encoding.UTF8.GetBytes(data))
            { }

            /// <summary>
            /// manually add a tag to the list. 
            /// </summary> 
            public void Add(TagData tagData)
            {
                _OrderedData.Add(tagData);
                // A duplicate FullTagID replaces the dictionary entry, but both copies stay in
                // _OrderedData and both are written.
                ByTag[tagData.FullTagID] = tagData;
            }

            /// <summary> 
            /// Write this object in packet form. 
            /// </summary> 
            /// <param name="writer"> 
            /// Message Writer. 
            /// </param> 
            public void WriteTo(RBAByteWriter writer)
            {
                foreach (var td in _OrderedData)
                {
                    td.WriteTo(writer);
                }
            }

            /// <summary> 
            /// Read this object in packet form. 
            /// </summary> 
            /// <param name="reader"> 
            /// Message Reader. 
            /// </param> 
            public void ReadFrom(RBAByteReader reader)
            {
                // Stops at the end of data or at a field separator, so an empty tag block leaves
                // the list empty.
                while (reader.More && !reader.IsOnFieldSeperator)
                {
                    var td = new TagData();
                    td.ReadFrom(reader);
                    Add(td);
                }
            }

            /// <summary> 
            ///  Output BaseMessage as a string 
            /// </summary>
            /// <returns> 
            /// BaseMessage as a string 
            /// </returns> 
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                foreach (var td in _OrderedData)
                {
                    sb.Append(td.ToString());
                }
                return sb.ToString();
            }

            /// <summary>
            /// Looks up by FullTagID, so the key must include the "T" or "D" prefix.
            /// </summary>
            internal bool TryGetValue(string p, [NotNullWhen(true)] out TagData? confirmationCodeTag)
            {
                return ByTag.TryGetValue(p, out confirmationCodeTag);
            }
        }

        /// <summary> 
        /// EMV Message 
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class EMVMessage : BaseMessage
        {
            /// <summary>
            /// Status codes that can go in request and response
            /// </summary>
            public enum StatusEnum
            {
                /*
		     * Good.
		     */
                OK = 0,

                /*
                 * Failed.
                 */
                Fail = 1,

                /*
                 * Invalid PacketNumber for the Payload type specified.
                 * The first and subsequent packets must have a payloadType of 1 or 2.  The last packet must have a payload type of 0 or 3.
                 */
                InvalidPacketNumberForType = 2,

                /*
                 * The EMV message header is incorrect.
                 */
                InvalidMsgHeader = 3,

                /*
                 * The terminal is unable to process the transaction initiation update or suspend list. In most
                 * cases, this indicates that the terminal is out of memory.
                 */
                UpdateListFail = 4,

                /*
                 * one or more of the transaction initiation suspend tags is invalid.
                 */
                SuspendListFail = 5,

                /*
                 * The terminal is out of memory or has experienced some other error with managing the EMV retransmit timer.
                 */
                UpdateTimerFail = 6,

                /*
                 * The terminal is out of memory or has experienced some other error that is preventing it from retrieving
                 * tag data.
                 */
                TagListFail = 7,

                /*
                 * Terminal target for the load specified in the packet is not supported.
                 */
                InvalidTarget = 8,

                /*
                 * Source for the load specified in the file name packet is not supported.
                 */
                InvalidLoadSrc = 9,

                /*
                 * Cannot find the file name specified in the file name packet. Filenames cannot contain a “/” or a “\".
                 */
                InvalidFileName = 10,

                /*
                 * File not found.
                 */
                FileNotFound = 11,

                /*
                 * Invalid Load or Save Command Type. Command type must be 6B, 6S, R, or L.
                 */
                InvalidCmdType = 12
            }

            /// <summary>
            /// Type of packet for this message.  For any message where the data is split into multiple packets (which is every message except the initiation and status messages), 
            /// you need to specify the type of packet with one of 3 enumerated values
            /// </summary>
            public enum PacketTypeEnum
            {
                FirstAndLast = 0,
                First = 1,
                More = 2,
                Last = 3
            }

            /// <summary>
            /// EMV transaction sub-command.
            /// </summary>
            public SubCommandEnum SubCommand { set; get; }

            /// <summary> 
            /// Transaction status (only used in responses)
            /// </summary> 
            public StatusEnum Status { set; get; }

            /// <summary> 
            /// Package number starting with 01. Unused in responses.
            /// </summary> 
            public Int32 PacketNumber { set; get; }

            /// <summary> 
            /// Type of packet. Only defined in requests.
            /// </summary> 
            public PacketTypeEnum PacketType { set; get; }

            /// <summary>
            /// Create a new message with a given subcommand
            /// </summary>
            /// <param name="subCommand"></param>
            public EMVMessage(x33_EMV.SubCommandEnum subCommand)
            {
                this.SubCommand = subCommand;
            }

            protected override void ReadFrom(RBAByteReader reader)
            {
                // Header fields: a two-digit status, a one-digit packet number and a one-digit
                // packet type. The rest of that field is read and discarded.
                Status = (StatusEnum)reader.ReadDecimalFixed(2);
                PacketNumber = (int)reader.ReadDecimalFixed(1);
                PacketType = (PacketTypeEnum)reader.ReadDecimalFixed(1);
                reader.ReadStringField();
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
                // The packet number is one digit, so values above 9 do not fit this layout.
                writer.Write((decimal)(Int32)Status, 2);
                writer.Write((decimal)PacketNumber, 1);
                writer.Write((decimal)(Int32)PacketType, 1);
                writer.WriteFieldSeperator();
            }
        }

        [RBAMessage("33.00.")]
        public class x00_TransactionInitiationRequest : EMVMessage, IRBARequest
        {
            public enum TransactionStepsEnum
            {
                EMVStart = 0,
                SelectLanguage = 1,
                SelectAID = 2,
                CardholderAIDConfirmation = 3,
                ApplicationFinalSelection = 4,
                GetAmountApplicationSelection = 5,
                GetCashBackAmount = 6,
                SetProprietryTagsAtApplicationSelection = 7,
                ReadApplicationDataPAN = 8,
                SetPaymentType = 9,
                ReadApplicationDataChangeAmount = 10,
                AmountConfirmation = 11,
                AccountSelection = 12,
                OfflinePINEntry = 13,
                OnlinePINEntry = 14,
                LastTransactionDataRequest = 15,
                TerminalActionAnalysis = 16,
                SetProprietryTagsBeforeOnlineAuthorization = 17,
                OnlineAuthorizationInProgress = 18,
                EMVStop = 19
            }

            /// <summary>
            /// Each step's enum value is its index here, so EMVStart is 'A' and EMVStop is 'T'. The
            /// enum and this string must stay in the same order.
            /// </summary>
            public const string TransactionStepsString = "ABCDEFGHIJKLMNOPQRST";

            /// <summary>
            /// UpdateStepList specifies all the transaction steps that I want to change.
            /// </summary>
            public List<TransactionStepsEnum> UpdateStepList { set; get; } = new List<TransactionStepsEnum>();

            /// <summary>
            /// SuspendStepList specifies all the transaction steps where Sybeno will suspend execution and send a response back to me. 
            /// </summary>
            public List<TransactionStepsEnum> SuspendStepList { set; get; } = new List<TransactionStepsEnum>();

            /// <summary>
            /// Timeout, in milliseconds, for EMV data message resend timer - optional
            /// </summary>
            public int ResendTimer { set; get; }

            /// <summary>
            /// When the terminal suspends at point X in the life cycle, tag data sent to the terminal in this block of the command is added to the terminal database. 
            /// Optional setup tags are included in this block. Up to 32 tags.
            /// </summary>
            public TagList TagData { set; get; } = new TagList();

            public x00_TransactionInitiationRequest() : base(SubCommandEnum.TransactionInitiation)
            { }

            protected override void WriteTo(RBAByteWriter writer)
            {
                base.WriteTo(writer);
                foreach (var s in UpdateStepList)
                {
                    writer.Write(TransactionStepsString.Substring((int)s, 1));
                }
                writer.WriteFieldSeperator();
                foreach (var s in SuspendStepList)
                {
                    writer.Write(TransactionStepsString.Substring((int)s, 1));
                }
                writer.WriteFieldSeperator();
                // A zero timer sends an empty field, which the terminal reads as no timer.
                // ReadFrom leaves the timer at 0 when the field is empty.
                if (ResendTimer != 0)
                {
                    // The timer is sent as five fixed digits, so 30000 ms is "30000".
                    writer.Write(ResendTimer, 5);
                }
                writer.WriteFieldSeperator();
                TagData.WriteTo(writer);
                writer.WriteFieldSeperator();
            }

            protected override void ReadFrom(RBAByteReader reader)
            {
                base.ReadFrom(reader);
                string s;
                s = reader.ReadStringField();
                for (int i = 0; i < s.Length; i++)
                {
                    char c = s[i];
                    // This is the inverse of TransactionStepsString: 'C' becomes SelectAID (2). No
                    // range check is made.
                    UpdateStepList.Add((TransactionStepsEnum)(c - 'A'));
                }
                s = reader.ReadStringField();
                for (int i = 0; i < s.Length; i++)
                {
                    char c = s[i];
                    SuspendStepList.Add((TransactionStepsEnum)(c - 'A'));
                }
                s = reader.ReadStringField();
                if (s.Length > 0)
                {
                    ResendTimer = Int32.Parse(s);
                }
                TagData.ReadFrom(reader);
            }
        }

        [RBAMessage("33.00.")]
        public class x00_TransactionInitiationResponse : EMVMessage, IRBAResponse
        {
            public x00_TransactionInitiationResponse() : base(SubCommandEnum.TransactionInitiation)
            { }
        }

        /// <summary>
        ///  EMV packet containing a message, packet number and list of tag DATA.  For requests that don't have special processing logic built in.
        /// </summary>
        public class EMVTagMessage : EMVMessage
        {
            /// <summary> 
            /// Once data exchange with an external server completes (and before final software processing, if any), 
            /// this field identifies a DATA or EMV tag that should be used to prepare for the final transaction data. 
            /// This tag should be defined at initialisation. Optional.
            /// </summary> 
            public string FinalTransactionPreparationTag { set; get; }

            /// <summary> 
            /// Message content. 
            /// </summary> 
            /// <value>The data.</value> 
            public TagList TagData { set; get; } = new TagList();

            public EMVTagMessage(SubCommandEnum subCommand) : base(subCommand)
            { }

            protected override void ReadFrom(RBAByteReader reader)
            {
                base.ReadFrom(reader);
                // Tags come first and stop at a field separator. The final preparation tag is the
                // field after it.
                TagData.ReadFrom(reader);
                if (reader.More && reader.IsOnFieldSeperator)
                {
                    reader.ReadStringField();
                }
                FinalTransactionPreparationTag = reader.ReadStringField();
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
                base.WriteTo(writer);
                TagData.WriteTo(writer);
                // This closes the tag block, even when it is empty, so the reader finds the
                // separator where it expects it.
                writer.WriteFieldSeperator();
                writer.WriteField(FinalTransactionPreparationTag);
            }
        }

        [RBAMessage("33.02.")]
        public class x02_Track2EquivalentDataResponse : EMVTagMessage, IRBAResponse
        {
            public x02_Track2EquivalentDataResponse() : base(SubCommandEnum.Track2EquivalentData)
            { }
        }

        [RBAMessage("33.03.")]
        public class x03_POSAuthorizationRequest : EMVTagMessage, IRBAResponse
        {
            public x03_POSAuthorizationRequest() : base(SubCommandEnum.AuthorizationRequest)
            { }
        }

        [RBAMessage("33.04.")]
        public class x04_TerminalAuthorizationResponse : EMVTagMessage, IRBARequest
        {
            public x04_TerminalAuthorizationResponse() : base(SubCommandEnum.AuthorizationResponse)
            { }
        }

        [RBAMessage("33.05.")]
        public class x05_AuthorizationConfirmation : EMVTagMessage, IRBAResponse
        {
            public x05_AuthorizationConfirmation() : base(SubCommandEnum.AuthorizationConfirmation)
            { }
        }

        /// <summary> 
        /// Initiate an x33_EMVTransaction (or give updates) (request).
        /// </summary> 
        [RBAMessage("33.01.")]
        public class x01_StatusRequest : EMVMessage, IRBARequest
        {
            /// <summary>
            /// Although the header is "33.01.", the subcommand is TransactionInitiation, not
            /// Status.
            /// </summary>
            public x01_StatusRequest() : base(SubCommandEnum.TransactionInitiation)
            { }
        }

        [RBAMessage("33.01.")]
        public class x01_StatusResponse : EMVMessage, IRBAResponse
        {
            public x01_StatusResponse() : base(SubCommandEnum.TransactionInitiation)
            { }
        }

    }
}
