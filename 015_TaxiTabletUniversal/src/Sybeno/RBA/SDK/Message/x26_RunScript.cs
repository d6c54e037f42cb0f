/*
 * Runs a script on the device with the "26." message. The request sends the script text as its
 * only field. The response returns a one-digit result and the single key that ended the script.
 */
using System.Dynamic;

namespace Sybeno.RBA.SDK.Message
{
    public class x26_RunScript
    {
        [RBAMessage("26.")]
        public class Request : BaseMessage, IRBARequest
        {
            public string Script { get; set; }

            protected override void ReadFrom(RBAByteReader reader)
            {
                Script = reader.ReadStringField();
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
                writer.Write(Script);
            }
        }

        [RBAMessage("26.")]
        public class Response : BaseMessage, IRBAResponse
        {
            public enum ScriptResultEnum
            {
                ScriptComplete = 0,
                FormNotFound = 1,
                TextFileNotFound = 2,
                ScriptNotFound = 3,
                ErrorParsingScript = 4,
                TagNotFound = 5
            }

            public ScriptResultEnum ScriptResult { get; set; }

            public string KeyPressedToQuit { get; set; } = "";

            protected override void ReadFrom(RBAByteReader reader)
            {
                // The digit is cast directly, so 0 is ScriptComplete and 5 is TagNotFound.
                // KeyPressedToQuit is then read as the next single character.
                ScriptResult = (ScriptResultEnum)reader.ReadDecimalFixed(1);
                KeyPressedToQuit = reader.ReadStringFixed(1);
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
            }
        }
    }
}
