/*
 * Encodes the "21." numeric-input exchange. The request sends a display character, two-digit
 * minimum and maximum lengths and a prompt, followed by optional format and index fields. The
 * response reports how input ended as a single character. It carries the entered data only when
 * input was completed by Enter or a button.
 */
using System.Dynamic;

namespace Sybeno.RBA.SDK.Message
{
    public class x21_NumericInput
    {
        [RBAMessage("21.")]
        public class Request : BaseMessage, IRBARequest
        {
            public char DisplayCharacter { get; set; } = '0';

            public int MinimumInputLength { get; set; }

            /// <summary>
            /// With these defaults a request can send only a prompt: display character '0', minimum
            /// 0 and maximum 40.
            /// </summary>
            public int MaximumInputLength { get; set; } = 40;

            public string Prompt { get; set; }

            public string FormatSpecifier { get; set; }

            public string SpecificIndexNumber { get; set; }

            protected override void ReadFrom(RBAByteReader reader)
            {
                DisplayCharacter = reader.ReadStringFixed(1)[0];
                MinimumInputLength = (int)reader.ReadDecimalFixed(2);
                MaximumInputLength = (int)reader.ReadDecimalFixed(2);
                Prompt = reader.ReadStringField();
                FormatSpecifier = reader.ReadStringField();
                SpecificIndexNumber = reader.ReadStringField();
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
                writer.Write(DisplayCharacter.ToString());
                writer.Write((decimal)MinimumInputLength, 2);
                writer.Write((decimal)MaximumInputLength, 2);
                writer.Write(Prompt);
                // Trailing optional fields are left out when unset. If only SpecificIndexNumber is
                // set, the format field is still written before it, so the index keeps its
                // position after the prompt.
                if (FormatSpecifier != null || SpecificIndexNumber != null)
                {
                    writer.WriteFieldSeperator();
                    writer.Write(FormatSpecifier);
                    if (SpecificIndexNumber != null)
                    {
                        writer.WriteFieldSeperator();
                        writer.Write(SpecificIndexNumber);
                    }
                }
            }
        }

        [RBAMessage("21.")]
        public class Response : BaseMessage, IRBAResponse
        {
            public enum ExitTypeEnum
            {
                EnterPressed = 48,
                Cancelled = 49,
                ButtonPressed = 50,
                InvalidForm = 52,
                InvalidFormat = 53,
                InvalidPrompt = 54,
                ReturnedInputDataEncodedUsingBase64BarcodeKey = 56,
                DeclinedRejected = 57,
                Error = 69
            }
            public ExitTypeEnum ExitType { get; set; }

            public string InputData { get; set; } = "";

            protected override void ReadFrom(RBAByteReader reader)
            {
                // The exit code is one character whose character code is cast to the enum: '0'
                // (48) is EnterPressed, '1' (49) is Cancelled and '2' (50) is ButtonPressed.
                ExitType = (ExitTypeEnum)reader.ReadStringFixed(1)[0];
                // Only these two exits carry input data. For any other exit InputData keeps its
                // prior value, which is an empty string on a new instance.
                if (ExitType == ExitTypeEnum.ButtonPressed || ExitType == ExitTypeEnum.EnterPressed)
                {
                    InputData = reader.ReadStringField();
                }
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
                writer.Write(((char)ExitType).ToString());
                if (ExitType == ExitTypeEnum.ButtonPressed || ExitType == ExitTypeEnum.EnterPressed)
                {
                    writer.Write(InputData);
                }
            }
        }
    }
}
