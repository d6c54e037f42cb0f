/*
 * Decodes a server message from a byte array into display properties, conditions and a list of
 * reply buttons, and builds the commands that send a chosen reply back. Parse moves one byte index
 * through fixed fields and then through fields gated by the header and display flag bits, so the
 * order of reads must match the sender's layout. Text fields are decoded by the base class's
 * DecompressText, keyed by CityID. Each MessageResponse carries the message's ID, so its command
 * can report the reply over UDP.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol.Payload;

using System;
using System.Collections.Generic;
using System.Drawing;
using Compression;
using Configuration;

public class MessagePacket : BaseCompressionPacket, IRequiresAllowUnScaledMIF
{
    private readonly List<MessageResponse> _MessageResponses = new ();

    [Flags]
    private enum FieldFlags
    {
        SendMIFPresent = 0x01,
        ConditionPresent = 0x02,
        PriorityMessage = 0x04,
        ExtendedConditionsPresent = 0x08
    }

    [Flags]
    public enum DisplayFlags
    {
        ShowImmediate = 0x01,
        Store = 0x02,
        ShowWhenVacant = 0x04,
        AutoHide = 0x08,
        ReadAloud = 0x10
    }

    public int CityID { get; set; }
    public int MessageID { get; set; }

    public string MessageFolder { get; set; }

    /// <summary>
    /// Visible ID is a string and not an int so that it can return an empty string for messages without an ID.
    /// </summary>
    public string VisibleMessageID
    {
        get
        {
            if (this.MessageID <= 0) return string.Empty;
            return this.MessageID.ToString();
        }
    }

    public string MessageText { get; set; } = "";
    public Conditions DisplayConditions { get; set; }

    public MIF SendMIF { get; set; }
    public int SendRadius_m { get; set; }

    public bool IsPriorityMessage => (this._FieldFlags & FieldFlags.PriorityMessage) == FieldFlags.PriorityMessage;
    public bool IsExtendedConditionsPresent => (this._FieldFlags & FieldFlags.ExtendedConditionsPresent) == FieldFlags.ExtendedConditionsPresent;
    public bool ShowImmediate => (this._DisplayFlags & DisplayFlags.ShowImmediate) == DisplayFlags.ShowImmediate;
    public bool Store => (this._DisplayFlags & DisplayFlags.Store) == DisplayFlags.Store;
    public bool ShowWhenVacant => (this._DisplayFlags & DisplayFlags.ShowWhenVacant) == DisplayFlags.ShowWhenVacant;
    public bool AutoHide => (this._DisplayFlags & DisplayFlags.AutoHide) == DisplayFlags.AutoHide;
    public bool ReadAloud => (this._DisplayFlags & DisplayFlags.ReadAloud) == DisplayFlags.ReadAloud;

    public bool IsDistanceRestrictionPresent => Utility.Bit.IsOn32((int)this._FieldFlags, (int)FieldFlags.SendMIFPresent);

    public bool UseAdvanceMessaging {get;set;}

    public int AutoHideSeconds { get; set; }
    private FieldFlags _FieldFlags;
    private DisplayFlags _DisplayFlags;

    public PriorityMessageType PriorityType { get; set; }
    public string PriorityHeading { get; set; }
    public Color PriorityIconColor { get; set; }

    public List<MessageResponse> MessageResponses => this._MessageResponses;

    public MessagePacket(Compression.CompressedTextRepository compressedTextRepository)
        : base(compressedTextRepository)
    {
    }

    /// <summary>
    /// Reads fields strictly in wire order from index 0. A flag that does not match the bytes
    /// shifts every later read. Reading past the end throws IndexOutOfRangeException, which is
    /// caught only inside the folder, text and per-response try blocks.
    /// </summary>
    public void Parse(byte[] sourceBytes)
    {
        int byteIndex = 0;
        // The message ID is a 32-bit big-endian value: bytes 00 00 01 2C give 300.
        this.MessageID = sourceBytes[byteIndex++] << 24;
        this.MessageID |= sourceBytes[byteIndex++] << 16;
        this.MessageID |= sourceBytes[byteIndex++] << 8;
        this.MessageID |= sourceBytes[byteIndex++];

        MoreFlags moreFlags = new MoreFlags();
        moreFlags.Parse(sourceBytes, ref byteIndex);
        // MoreFlags advances byteIndex itself, and its value is reinterpreted as FieldFlags.
        this._FieldFlags = (FieldFlags)moreFlags.ToUInt32();

        if (this.IsDistanceRestrictionPresent)
        {
            this.SendMIF = ScaledMIFReader.ReadLocation(sourceBytes, ref byteIndex, AppState.Location.RefLatLon, AppState.Location.MultLatLon);
            // The radius is a 16-bit big-endian count of 50 m steps: bytes 01 02 give 258 * 50 =
            // 12900 m.
            this.SendRadius_m = sourceBytes[byteIndex++] << 8;
            this.SendRadius_m |= sourceBytes[byteIndex++];
            this.SendRadius_m *= 50;
        }

        UInt64 condMask = 0;
        string extendedConditions = null;
        if (Utility.Bit.IsOn32((int)this._FieldFlags, (int)FieldFlags.ConditionPresent))
        {
            // The condition mask is 5 bytes big-endian (40 bits). When the flag is absent it stays
            // 0.
            condMask |= (ulong)sourceBytes[byteIndex++] << 32;
            // The cast to uint matters because a byte of 0x80 or more shifted by 24 is a negative
            // int, which would sign-extend over the upper 32 bits of the ulong.
            condMask |= (uint)(sourceBytes[byteIndex++] << 24);
            condMask |= (uint)(sourceBytes[byteIndex++] << 16);
            condMask |= (uint)(sourceBytes[byteIndex++] << 8);
            condMask |= sourceBytes[byteIndex++];
        }

        // The display-flags byte is always read. It is ORed into the existing value, which is zero
        // on a new instance.
        int displayFlags = sourceBytes[byteIndex++];
        this._DisplayFlags |= (DisplayFlags)displayFlags;

        // The folder and the text are each read only while bytes remain. If decoding fails, the
        // field is set to an empty string and byteIndex keeps whatever position DecompressText had
        // reached.
        if (byteIndex < sourceBytes.Length)
        {
            try
            {
                this.MessageFolder = this.DecompressText(this.CityID, sourceBytes, ref byteIndex);
            }
            catch
            {
                this.MessageFolder = "";
            }
        }

        if (byteIndex < sourceBytes.Length)
        {
            try
            {
                this.MessageText = this.DecompressText(this.CityID, sourceBytes, ref byteIndex);

                int seperatorPos = this.MessageText.IndexOf(" - ");
                if (seperatorPos >= 0)
                {
                    // The subject and body arrive as one string joined by " - ";
                    // put them on separate lines.
                    this.MessageText = this.MessageText.Substring(0, seperatorPos) + "\n\n" + this.MessageText.Substring(seperatorPos + " - ".Length);
                }
            }
            catch
            {
                this.MessageText = "";
            }
        }

        // Each response starts with one byte: the low nibble is the ID and bit 0x80 asks for the
        // reply to go back to base. For example, 0x83 is ID 3 sent to base.
        int responseCount = sourceBytes[byteIndex++];

        for (int responseNumber = 0; responseNumber < responseCount; responseNumber++)
        {
            int responseId = sourceBytes[byteIndex] & 0x0F;
            bool sendToBase = (sourceBytes[byteIndex++] & 0x80) > 0;
            try
            {
                string responseText;
                var color = ViewModels.BaseViewModel.Color_DefaultButton;
                // ID 0 carries no text on the wire and uses the localised Acknowledge label. When
                // it is the only response, it gets the confirm colour.
                if (responseId == 0)
                {
                    responseText = AppState.Language.Acknowledge;
                    if (responseCount == 1)
                    {
                        color = ViewModels.BaseViewModel.Color_Confirm;
                    }
                }
                else
                {
                    responseText = this.DecompressText(this.CityID, sourceBytes, ref byteIndex);
                }

                // Empty texts and decode failures drop the response silently, so the list can be
                // shorter than responseCount.
                if (!string.IsNullOrEmpty(responseText))
                {
                    this.AddResponse(responseId, responseText, sendToBase, color);
                }
            }
            catch
            {
            }
        }

        if (this.AutoHide)
        {
            // The auto-hide delay is a 16-bit big-endian count of seconds, present only when the
            // AutoHide display flag is set.
            this.AutoHideSeconds = sourceBytes[byteIndex++] << 8;
            this.AutoHideSeconds |= sourceBytes[byteIndex++];
        }

        if (this.IsPriorityMessage)
        {
            this.PriorityHeading = this.DecompressText(this.CityID, sourceBytes, ref byteIndex);
            int typeId = sourceBytes[byteIndex++];
            // Type bytes 0 and 1 map to Tick and Cross; any other value falls back to Bang.
            this.PriorityType = typeId switch
            {
                0 => PriorityMessageType.Tick,
                1 => PriorityMessageType.Cross,
                _ => PriorityMessageType.Bang,
            };

            // C# evaluates arguments left to right, so the next three bytes become red, green and
            // blue, with full alpha.
            this.PriorityIconColor = System.Drawing.Color.FromArgb(sourceBytes[byteIndex++], sourceBytes[byteIndex++], sourceBytes[byteIndex++]);
        }

        if (this.IsExtendedConditionsPresent)
        {
            NullTerminatedText text = new ();
            text.Parse(sourceBytes, ref byteIndex);
            extendedConditions = text.Text;
        }

        // This is built even when no conditions were sent, from mask 0 and null extended text.
        this.DisplayConditions = new Conditions(condMask, extendedConditions);
    }

    /// <summary>
    /// Returns true when no distance restriction was sent. Otherwise the given point must be
    /// strictly closer to SendMIF than SendRadius_m.
    /// </summary>
    public bool IsInRange(MIF mif)
    {
        if (this.IsDistanceRestrictionPresent)
        {
            return this.SendMIF.GetDistanceMeters(mif) < this.SendRadius_m;
        }

        return true;
    }

    /// <summary>
    /// Stamps the response with this packet's MessageID so its command can report which message was
    /// answered. The optional action runs when that command executes.
    /// </summary>
    public void AddResponse(int ResponseID, string ResponseText, bool sendBackToBase, Color color, Action action = null)
    {
        MessageResponse responseData = new (this.MessageID, ResponseID, ResponseText, sendBackToBase, color, action);
        this._MessageResponses.Add(responseData);
    }

    /// <summary>
    /// One reply button: its text, colour and enabled state, plus whether choosing it reports back
    /// to base, runs an action, or both.
    /// </summary>
    public class MessageResponse
    {
        public int MessageID { get; set; }
        public int ResponseID { get; set; }
        public string ResponseText { get; set; }
        public Color Color { get; set; } = ViewModels.BaseViewModel.Color_DefaultButton;
        public bool SendBackToBase { get; set; }
        public bool IsEnabled { get; set; } = true;
        public Action ResponseAction { get; set; }

        public MessageResponse(int messageID, int responseID, string responseText,
                               bool sendBackToBase, Color color, Action responseAction = null)
        {
            this.MessageID = messageID;
            this.ResponseID = responseID;
            this.SendBackToBase = sendBackToBase;
            this.Color = color;
            this.ResponseText = responseText;
            this.ResponseAction = responseAction;
        }

        /// <summary>
        /// For replies not tied to a received message: both IDs are int.MinValue and SendBackToBase
        /// is false, so the command only runs the action.
        /// </summary>
        public MessageResponse(string responseText, Color color, Action responseAction = null)
        {
            this.MessageID = int.MinValue;
            this.ResponseID = int.MinValue;
            this.SendBackToBase = false;
            this.Color = color;
            this.ResponseText = responseText;
            this.ResponseAction = responseAction;
        }

        public byte ResponseIDWithSendToBaseBit
        {
            get
            {
                // Status response ID * send to base bit is an 7th bit
                byte ret = (byte)this.ResponseID;
                // For example, ResponseID 3 with SendBackToBase gives 0x83, the same layout Parse
                // reads.
                if (this.SendBackToBase)
                {
                    ret |= 0x80;
                }
                return ret;
            }
        }

        public System.Windows.Input.ICommand MessageResponseCommand
        {
            get
            {
                // A new command is built on each read. When executed, it first sends the reply
                // over UDP if SendBackToBase is set, then invokes ResponseAction.
                return new MvvmCross.Commands.MvxCommand(() =>
                                                                    {
                                                                        if (this.SendBackToBase)
                                                                        {
                                                                            AppState.CommsUdp.SendInteractiveMessageResponse(this);
                                                                        }

                                                                        this.ResponseAction?.Invoke();
                                                                    });
            }
        }
    }
}
