using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using static TaxiTabletUniversal.Core.ClientProtocol.Payload.MessagePacket;

namespace TaxiTabletUniversal.Core
{
    /// <summary>
    /// A message as the driver sees it: one received from the base (built from its MessagePacket),
    /// a notification the app raises itself, or one the driver sent. Kept in the message history
    /// and stored as JSON, so the actions and responses, which cannot be stored, are not kept.
    /// </summary>
    [DataContract]
    public class MessageData
    {
        [DataMember] public int MessageID { get; set; }
        [DataMember] public string MessageTitle { get; set; } = "";
        [DataMember] public string MessageText { get; set; } = "";
        [DataMember] public string MessageFolder { get; set; } = "";
        [DataMember] public DateTime MessageDateTime { get; set; } = DateTime.Now;
        [DataMember] public PriorityMessageType PriorityType { get; set; }
        [DataMember] public bool IsRead { get; set; }
        public bool IsUnread => !IsRead && !IsFromVehicle;
        [DataMember] public bool IsFromVehicle { get; set; }
        [DataMember] public bool IsMonospaced { get; set; }
        [DataMember] public bool PlayMessageSound { get; set; }
        [DataMember] public bool ReadAloud { get; set; }
        [DataMember] public bool AutoDismiss { get; set; }
        [DataMember] public int AutoDismissSeconds { get; set; } = -1;

        /// <summary>
        /// A custom message shows up to three lines and a line of further instructions in place of
        /// the message text.
        /// </summary>
        [DataMember] public bool ShowCustomMessage { get; set; }
        [DataMember] public bool ShowErrorIcon { get; set; }
        [DataMember] public string CustomLine1Message { get; set; } = "";
        [DataMember] public string CustomLine2Message { get; set; } = "";
        [DataMember] public string CustomLine3Message { get; set; } = "";
        [DataMember] public string CustomMoreInstructionsMessage { get; set; } = "";

        public bool IsImmediateNotification { get; set; }
        public bool IsReplay { get; set; }
        public bool HiddenSoftMeter { get; set; }
        public Action AutoDismissAction { get; set; }
        public Action AcknowledgeAction { get; set; }
        public IList<MessageResponse> MessageResponses { get; set; }
        public IList<KeypadObject> KeypadItems { get; set; }
        public Color HeaderTextColor { get; set; } = ViewModels.BaseViewModel.Color_MidGrey;

        public bool IsKeypadVisible => KeypadItems != null && KeypadItems.Count > 0;

        /// <summary>
        /// The text again when it is to be shown in a fixed-width font, else empty.
        /// </summary>
        public string MonospaceMessageText => IsMonospaced ? MessageText : "";

        public MessageData()
        {
        }

        /// <summary>
        /// A negative autoDismissSeconds (the default, -1) leaves the message up until it is
        /// acknowledged.
        /// </summary>
        public MessageData(string messageTitle, string messageText, bool playMessageSound, int autoDismissSeconds = -1,
            Action autoDismissAction = null, string messageFolder = "", Action acknowledgeAction = null, bool isMonospaced = false)
        {
            MessageTitle = messageTitle ?? "";
            MessageText = messageText ?? "";
            PlayMessageSound = playMessageSound;
            AutoDismissSeconds = autoDismissSeconds;
            AutoDismiss = autoDismissSeconds > 0;
            AutoDismissAction = autoDismissAction;
            MessageFolder = messageFolder ?? "";
            AcknowledgeAction = acknowledgeAction;
            IsMonospaced = isMonospaced;
        }

        /// <summary>
        /// A custom message from up to four lines: three message lines and the further
        /// instructions. Only the error screens are dismissed by themselves, so those show the
        /// error icon.
        /// </summary>
        public MessageData(string[] customLines, bool autoDismiss, bool playMessageSound, int autoDismissSeconds,
            Action autoDismissAction, string messageFolder, Action acknowledgeAction)
            : this("", string.Join(Environment.NewLine, customLines ?? Array.Empty<string>()), playMessageSound, autoDismissSeconds, autoDismissAction, messageFolder, acknowledgeAction)
        {
            string Line(int index) => customLines != null && customLines.Length > index ? customLines[index] ?? "" : "";
            ShowCustomMessage = true;
            CustomLine1Message = Line(0);
            CustomLine2Message = Line(1);
            CustomLine3Message = Line(2);
            CustomMoreInstructionsMessage = Line(3);
            AutoDismiss = autoDismiss && autoDismissSeconds > 0;
            ShowErrorIcon = autoDismiss;
        }

        /// <summary>
        /// A message from the base: a priority message is headed by its priority heading in its
        /// priority colour, and an auto-hide message is dismissed after its seconds.
        /// </summary>
        public MessageData(MessagePacket message)
        {
            MessageID = message.MessageID;
            MessageTitle = message.PriorityHeading ?? "";
            MessageText = message.MessageText ?? "";
            MessageFolder = message.MessageFolder ?? "";
            PriorityType = message.PriorityType;
            PlayMessageSound = true;
            ReadAloud = message.ReadAloud;
            AutoDismiss = message.AutoHide && message.AutoHideSeconds > 0;
            AutoDismissSeconds = message.AutoHide ? message.AutoHideSeconds : -1;
            MessageResponses = message.MessageResponses;
            if (message.IsPriorityMessage && !message.PriorityIconColor.IsEmpty)
            {
                HeaderTextColor = message.PriorityIconColor;
            }
        }
    }
}
