/*
 * Encodes and decodes RBA command 31, PIN entry. The request sends a one-character key type, a
 * one-character encryption setting, and fields for prompt, account number and form name. The
 * response returns a status digit and, only when a PIN was entered, the PIN data with a
 * 20-character key serial number at its end.
 */
using System;
using System.ComponentModel.Design;

namespace Sybeno.RBA.SDK.Message
{
    /// <summary>
    /// Command = 31: PIN Entry
    /// </summary>
    public class x31_PINEntry
    {
        [RBAMessage("31.")]
        public class Request : BaseMessage, IRBARequest
        {
            /// <summary>
            /// Each character's position matches SetKeyTypeEnum, so E2EEDUKPT (3) is written as d
            /// and Default (5) as *.
            /// </summary>
            const string SetKeyTypes = "MDmdP*";

            public enum SetKeyTypeEnum
            {
                MasterSession = 0,
                DUKPT = 1,
                E2EEMasterSession = 2,
                E2EEDUKPT = 3,
                PayPal = 4,
                Default = 5
            }

            public SetKeyTypeEnum SetKeyType { get; set; }
            /// <summary>
            /// ReadFrom takes exactly one character for this setting, so a longer value would shift
            /// the prompt and the later fields.
            /// </summary>
            public string SetEncryptionConfiguration { get; set; } = "*";
            public string Prompt { get; set; }
            public string AccountNumber { get; set; }
            public string FormName { get; set; }

            protected override void ReadFrom(RBAByteReader reader)
            {
                // Maps the received character back through its position in SetKeyTypes. A
                // character not in the string gives -1, which casts to an unnamed enum value.
                SetKeyType = (SetKeyTypeEnum)SetKeyTypes.IndexOf(reader.ReadStringFixed(1)[0]);
                SetEncryptionConfiguration = reader.ReadStringFixed(1);
                Prompt = reader.ReadStringField();
                AccountNumber = reader.ReadStringField();
                FormName = reader.ReadStringField();
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
                writer.Write(SetKeyTypes.Substring((int)SetKeyType,1));
                writer.Write(SetEncryptionConfiguration);
                writer.WriteField(Prompt);
                writer.WriteField(AccountNumber);
                writer.WriteField(FormName);
            }
        }

        [RBAMessage("31.")]
        public class Response : BaseMessage, IRBAResponse
        {
            public enum StatusEnum
            {
                PINEntered = 0,
                Cancelled = 1,
                InvalidLength = 2,
                InvalidIndex = 3,
                PINKeyPressed = 4,
                InvalidPrompt = 6,
                AccountNumberMismatch = 7,
                RequestDeclined = 9
            }

            public StatusEnum Status { set; get; }
            public string PINData { get; set; }
            public string Prompt { get; set; }
            public string KeySerialNumber { set; get; }

            protected override void ReadFrom(RBAByteReader reader)
            {
                Status = (StatusEnum)reader.ReadDecimalFixed(1);
                if(Status == StatusEnum.PINEntered)
                {
                    // The last 20 characters of the field become KeySerialNumber and the rest
                    // become PINData, so a 36-character field splits into 16 and 20. The field
                    // needs at least 20 characters, since a shorter one makes Substring throw.
                    var data = reader.ReadStringField();
                    KeySerialNumber = data.Substring(data.Length-20);
                    PINData = data.Substring(0, data.Length - 20 );
                }
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
                writer.Write((decimal)(int)Status, 1);
                // PIN data and serial number are written back to back, in the same order ReadFrom
                // splits them.
                if (Status == StatusEnum.PINEntered)
                {
                    writer.Write(PINData);
                    writer.Write(KeySerialNumber);
                }
            }
        }
    }
}
