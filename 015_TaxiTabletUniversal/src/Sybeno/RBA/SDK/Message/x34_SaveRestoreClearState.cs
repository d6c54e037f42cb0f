/*
 * Encodes RBA command 34's state request as a single letter chosen from Save, Restore or Clear.
 */
using System;

#nullable enable

namespace Sybeno.RBA.SDK.Message
{
    public class x34_SaveRestoreClearState
    {
        [RBAMessage("34.")]
        public class Request : BaseMessage, IRBARequest
        {
            public enum StateEnum
            {
                Save = 0,
                Restore = 1,
                Clear = 2
            }

            private StateEnum _state;
            public StateEnum State
            {
                get { return _state; }
                set { _state = value; }
            }

            public Request() { }

            public Request(StateEnum state)
            {
                _state = state;
            }

            protected override void ReadFrom(RBAByteReader reader)
            {
                // The letter's position in SRC gives the enum value, so R reads as 1, Restore.
                // WriteTo indexes the same string, so its letter order must match StateEnum.
                State = (StateEnum)"SRC".IndexOf(reader.ReadStringFixed(1));
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
                writer.Write("SRC".Substring((int)_state, 1));
            }
        }
    }
}
