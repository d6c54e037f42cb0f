using System.Linq;
using System.Dynamic;

namespace Sybeno.RBA.SDK.Message
{
    /// <summary>
    /// Message "11." polls the device for what it is currently showing.
    /// </summary>
    public class x11_Status
    {
        [RBAMessage("11.")]
        public class Request : BaseMessage, IRBARequest
        {
            public string CurrentFormName { get; set; } = "";

            protected override void ReadFrom(RBAByteReader reader)
            {
                CurrentFormName = reader.ReadStringField();
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
                writer.Write(CurrentFormName);
            }
        }

        [RBAMessage("11.")]
        public class Response : BaseMessage, IRBAResponse
        {
            /// <summary>
            /// Values are the two-digit codes on the wire; 7 to 9 and 21 to 98 are not named, and a
            /// cast leaves such codes as raw numbers.
            /// </summary>
            public enum StatusIndicatorEnum
            {
                Offline =               0, // 0 Device Status is offline
                SlideInsertTapCard =    1, // 1 Device Status is to Slide, Insert, Tap card for EMV, EBT, SVC, or PIN entry (PIN Pad Read)
                TransactionType =       2, // 2 Device Status displays supported function icons (MENU screen).
                EnterPIN =              3, // 3 Device Status displays PIN.
                Amount =                4, // 4 Device Status displays amount to sign (PLEASE SIGN).
                Processing =            5, // 5 Device Status displays through the host processing flow.
                ApprovedDeclined =      6, // 6 Device Status displays host approval/decline/receipt flow.
                PleaseSign =            10, // 10 Device Status displays amount to sign (PLEASE SIGN).
                SignatureAccepted =     11, // 11 Device Status confirmation of a signature (SIGNATURE ACCEPTED).
                CardInputCapture =      12, // 12 Device Status requests host input for card information.
                CardInputDataAvailable = 13, // 13 Device Status has card data from the keypad available.
                SelectLanguage =        14, // 14 Device Status displays a language selection flow.
                AdvertisingOfflineAdvertising = 15, // 15 Device Status displays interstitial advertising screen when offline
                Menu =                  16, // 16 Device Status displays the OPOS menu for viewing data in a specified manner.
                Textbox =               17, // 17 Device Status displays the OPOS Textbox for showing textual data with an "OK" that returns.
                EMV =                   18, // 18 Device Status EMV message
                WIC =                   19, // 19 Device Status WIC message
                SmartCard =             20, // 20 Device Status /SmartCard message
                Idle =                  99, // 99 Device Status in Idle mode.
            }

            private StatusIndicatorEnum _statusIndicator;
            /// <summary>
            /// 0: Status Indicator 0 Device Status is offline.
            /// 1: Status Indicator 1 Device Status is to SLIDE and INSERT."<CardReader>."<Form_Name> where 
            ///     <CardReader> can be M (magnetic stripe card reader), C (Contactless card reader), or S (Smart Card reader) 
            ///     and <Form_Name> the customer accounts form for requested information. Example: "MC.Form999". 
            /// 2: Status Indicator 2 Device Status displays supported function icons (MENU screen).
            /// 3: Status Indicator 3 Device Status displays PIN.
            /// 4: Status Indicator 4 Device Status is sent.
            /// 5: Status Indicator 5 Device Status displays, "PROCESSING" through host processing.
            /// 6: Status Indicator 6 Device Status displays host approval/decline/receipt flow. 
            /// 10: Status Indicator 10 Device Status displays "PLEASE SIGN" for a signature.
            /// 11: Status Indicator 11 Device Status displays for a signature (SIGNATURE ACCEPTED).
            /// 12: Status Indicator 12 Device Status is asking for Terminal to send 16x command.
            /// 13: Status Indicator 13 Device Status shows that a specified number of characters are available.
            /// 14: Status Indicator 14 Device Status displays "SELECT LANGUAGE" screen.
            /// 15: Status Indicator 15 Device Status displays interstitial advertising screen
            /// 16: Status Indicator 16 Device Status displays the OPOS menu for customer viewing data (16x command)
            /// 17: Status Indicator 17 Device Status displays Textbox (17x command)
            /// 18: Status Indicator 18 Device Status is displaying EMV message
            /// 19: Status Indicator 19 Device Status is displaying WIC message
            /// 20: Status Indicator 20 Device Status is awaiting use of a Smartcard
            /// 99: Status Indicator 99 is Device Status Idle.
            /// </summary>
            public StatusIndicatorEnum StatusIndicator
            {
                get
                {
                    return _statusIndicator;
                }
                set
                {
                    _statusIndicator = value;
                }
            }

            public string CurrentDisplayText { get; set; }
            
            public string CurrentFormName { get; set; }

            protected override void ReadFrom(RBAByteReader reader)
            {
                // The two-digit status comes first and is followed by two variable fields in fixed
                // order: display text, then form name.
                StatusIndicator = (StatusIndicatorEnum)reader.ReadDecimalFixed(2);
                CurrentDisplayText = reader.ReadStringField();
                CurrentFormName = reader.ReadStringField();
            }

            /// <summary>
            /// Only one separator is written, between the two text fields, so the layout matches
            /// what ReadFrom expects.
            /// </summary>
            protected override void WriteTo(RBAByteWriter writer)
            {
                writer.Write((decimal)StatusIndicator, 2);
                // Either text may be null because neither property has a default.
                writer.Write(CurrentDisplayText);
                writer.WriteFieldSeperator();
                writer.Write(CurrentFormName);
            }
        }
    }
}
