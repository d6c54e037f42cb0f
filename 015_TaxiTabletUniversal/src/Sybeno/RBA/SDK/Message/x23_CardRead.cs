/*
 * Builds the "23." card-read request and parses its reply. The request carries a prompt, a form
 * name, an optional options flag and an optional set of reader letters (M, C, S). The response
 * starts with a one-digit exit type that decides what follows. A good read brings a card-source
 * letter and three track fields, a bad read brings only the source letter, a button press brings
 * one button character, and other exits bring nothing. CardSourceEnumLookup turns the source
 * letter into CardSourceEnum by position.
 */
using System;
using System.Dynamic;

namespace Sybeno.RBA.SDK.Message
{
    public class x23_CardRead
    {
        [RBAMessage("23.")]
        public class Request : BaseMessage, IRBARequest
        {
            public enum OptionsEnum
            {
                None = 0,
                Send16xResponse = 1
            }

            public string Prompt { get; set; } = "";

            public string FormName { get; set; } = "";

            public OptionsEnum Options { get; set; }

            /// <summary>
            /// Only WriteTo consults this flag, and when it is false no reader letters are sent,
            /// whatever the three Enable flags hold.
            /// </summary>
            public bool EnableReaders { get; set; }

            public bool EnableMSR { get; set; }

            public bool EnableContactless { get; set; }

            public bool EnableSCR { get; set; }

            protected override void ReadFrom(RBAByteReader reader)
            {
                Prompt = reader.ReadStringField();
                FormName = reader.ReadStringField();
                string options = reader.ReadStringField();
                // Only the exact text "1" selects Send16xResponse, and an empty or other value
                // gives None.
                Options = options=="1" ? OptionsEnum.Send16xResponse : OptionsEnum.None;
                string readers = reader.ReadStringField();
                // Each reader is enabled if its letter appears anywhere in the field, so "MS"
                // enables MSR and SCR but not contactless.
                EnableMSR = readers.IndexOf("M") != -1;
                EnableContactless = readers.IndexOf("C") != -1;
                EnableSCR = readers.IndexOf("S") != -1;
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
                writer.WriteField(Prompt);
                writer.Write(FormName);
                if (Options != OptionsEnum.None)
                {
                    writer.WriteFieldSeperator();
                    writer.WriteField((decimal)Options);
                }
                if (EnableReaders)
                {
                    writer.WriteFieldSeperator();
                    // When no options field was written, this second separator leaves an empty
                    // options field. The reader letters then still land in the position ReadFrom
                    // reads them from.
                    if (Options == OptionsEnum.None)
                        writer.WriteFieldSeperator();
                    // Letters are joined in M, C, S order, so MSR plus contactless gives "MC".
                    writer.Write((EnableMSR ? "M" : "") + (EnableContactless ? "C" : "") + (EnableSCR ? "S" : ""));
                }
            }
        }

        [RBAMessage("23.")]
        public class Response : BaseMessage, IRBAResponse
        {
            /// <summary>
            /// Each letter's position is its CardSourceEnum value: "C" is 0 (MSRContactless), "M"
            /// is 3 (MSR) and "?" is 8 (UnknownOrInvalid). A letter not in the string gives -1,
            /// which is CardSourceEnum.None.
            /// </summary>
            private const string CardSourceEnumLookup = "CEHMSAcm?";

            public enum ExitTypeEnum
            {
                GoodRead = 0,
                BadRead = 1,
                Cancelled = 2,
                ButtonPressed = 3,
                InvalidPrompt = 6,
                EncryptionFailed = 7,
                Decline = 9
            }

            public ExitTypeEnum ExitType { get; set; }

            public enum CardSourceEnum
            {
                None = -1,
                MSRContactless = 0,
                EMVContactless = 1,
                ManualEntry = 2,
                MSR = 3,
                EMV = 4,
                AccountMessageEntry = 5,
                CouponOrKeyCard = 6,
                Mobile = 7,
                UnknownOrInvalid = 8
            }

            public CardSourceEnum CardSource { get; set; }

            public string Button { get; set; }

            public string Track1 { get; set; }

            public string Track2 { get; set; }

            public string Track3 { get; set; }

            protected override void ReadFrom(RBAByteReader reader)
            {
                ExitType = (ExitTypeEnum)reader.ReadDecimalFixed(1);
                // Exit types not listed here, such as Cancelled, carry no further data, and the
                // other properties keep their defaults.
                switch (ExitType)
                {
                    case ExitTypeEnum.GoodRead:
                        CardSource = (CardSourceEnum)(CardSourceEnumLookup.IndexOf(reader.ReadStringFixed(1)));
                        Track1 = reader.ReadStringField();
                        Track2 = reader.ReadStringField();
                        Track3 = reader.ReadStringField();
                        break;
                    case ExitTypeEnum.BadRead:
                        CardSource = (CardSourceEnum)(CardSourceEnumLookup.IndexOf(reader.ReadStringFixed(1)));
                        break;
                    case ExitTypeEnum.ButtonPressed:
                        Button = reader.ReadStringFixed(1);
                        break;
                }
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
                writer.Write((decimal)ExitType, 1);
                switch (ExitType)
                {
                    case ExitTypeEnum.GoodRead:
                        // None has no letter in the lookup string, so the source character is left
                        // out instead of indexing at -1.
                        if (CardSource != CardSourceEnum.None)
                            writer.Write(CardSourceEnumLookup.Substring((int)CardSource, 1));
                        writer.WriteField(Track1);
                        writer.WriteField(Track2);
                        writer.WriteField(Track3);
                        break;
                    case ExitTypeEnum.BadRead:
                        if (CardSource != CardSourceEnum.None)
                          writer.Write(CardSourceEnumLookup.Substring((int)CardSource, 1));
                        break;
                    case ExitTypeEnum.ButtonPressed:
                        writer.Write(Button);
                        break;
                }
            }
        }
    }
}
