/*
 * Drives the "24." form-entry message. The request names a form and collects text and button items
 * in two dictionaries keyed by id. GetText and GetButton create an item on first use, so callers
 * can set values without checking first. WriteTo emits an optional timeout field, then one "T"
 * field per text and one "B" field per button, and ReadFrom parses the same prefixed fields back.
 * The response reports an exit type and, on success, the key used and a list of per-button states.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;

namespace Sybeno.RBA.SDK.Message
{
    public class x24_FormEntry
    {
        public class TextItem
        {
            public string Id { get; set; }

            public string Value { get; set; }
        }

        public class ButtonItem : TextItem // ID and Number
        {
            public bool Show { get; set; }
        }

        [RBAMessage("24.")]
        public class Request : BaseMessage, IRBARequest
        {
            public string FormName { get; set; }

            public Dictionary<string, TextItem> Texts { get; } = new Dictionary<string, TextItem>();

            public Dictionary<string, ButtonItem> Buttons { get; } = new Dictionary<string, ButtonItem>();

            public int Timeout { get; set; }

            /// <summary>
            /// Returns the existing item for the id, or creates, registers and returns a new one.
            /// Repeated calls therefore share one instance, and any text fetched here is written by
            /// WriteTo even if its Value stays null.
            /// </summary>
            public TextItem GetText(string id)
            {
                TextItem item;
                if (!Texts.TryGetValue(id, out item))
                {
                    item = new TextItem();
                    item.Id = id;
                    Texts[id] = item;
                }
                return item;
            }

            public ButtonItem GetButton(string id)
            {
                ButtonItem item;
                if (!Buttons.TryGetValue(id, out item))
                {
                    item = new ButtonItem();
                    item.Id = id;
                    Buttons[id] = item;
                }
                return item;
            }

            protected override void ReadFrom(RBAByteReader reader)
            {
                FormName = reader.ReadStringField();
                while (reader.More)
                {
                    string field = reader.ReadStringField();
                    // Fields take the form of a prefix, an id, a comma and a value. For
                    // "T5,Hello", idIndex is 2, id is "5" and value is "Hello". For "t,30" the id
                    // is empty and Timeout becomes 30.
                    int idIndex = field.IndexOf(',');
                    string value = field.Substring(idIndex + 1);
                    string id = field.Substring(1, idIndex - 1);
                    if (field.StartsWith("t"))
                    {
                        Timeout = int.Parse(value);
                    }
                    else if (field.StartsWith("T"))
                    {
                        TextItem item = new TextItem();
                        item.Id = id;
                        item.Value = value;
                        Texts[id] = item;
                    }
                    else if (field.StartsWith("B"))
                    {
                        ButtonItem item;
                        if (!Buttons.TryGetValue(id, out item))
                        {
                            item = new ButtonItem();
                            item.Id = id;
                            Buttons[id] = item;
                        }
                        // A two-character value starting with a space sets visibility from its
                        // second character, so " S" shows the button and " H" hides it. Any other
                        // value is stored as the button's Value.
                        if (value.StartsWith(" ") && value.Length == 2)
                            item.Show = value[1] == 'S';
                        else
                            item.Value = value;
                    }
                }
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
                writer.WriteField(FormName);
                // A timeout of zero or less is left out entirely.
                if (Timeout > 0)
                    writer.WriteField(string.Format("t,{0}", Timeout));
                foreach (TextItem item in Texts.Values)
                    writer.WriteField(string.Format("T{0},{1}", item.Id, string.IsNullOrEmpty(item.Value) ? " " : item.Value));
                foreach (ButtonItem item in Buttons.Values)
                    writer.WriteField(string.Format("B{0},{1}", item.Id, item.Show ? "S" : "H"));
            }
        }

        [RBAMessage("24.")]
        public class Response : BaseMessage, IRBAResponse
        {
            public enum ExitTypeEnum
            {
                Successful = 0,
                InvalidForm = 1,
                InvalidPrompt = 6,
                Timeout = 8,
                Declined = 9
            }

            public ExitTypeEnum ExitType { get; set; }

            public string KeyId { get; set; }

            public class ButtonState
            {
                public byte ButtonId { get; set; }

                public int Value { get; set; }
            }

            public List<ButtonState> ButtonStates { get; set; } = new List<ButtonState>();

            protected override void ReadFrom(RBAByteReader reader)
            {
                ExitType = (ExitTypeEnum)reader.ReadDecimalFixed(1);
                if (ExitType == ExitTypeEnum.Successful)
                {
                    KeyId = reader.ReadStringFixed(1);
                    string states = reader.ReadStringField();
                    // The states field is read in two-character pairs of button id and value, so
                    // "1021" gives button 1 not pressed and button 2 pressed.
                    for (int i=0; i < states.Length; i+=2)
                    {
                        ButtonState state = new ButtonState();
                        state.ButtonId = byte.Parse(states.Substring(i,1)); // 1 to 6
                        state.Value = int.Parse(states.Substring(i+1,1)); // 0 or 1 , 1 is pressed, 0 is not pressed
                        ButtonStates.Add(state);
                    }
                }
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
            }
        }
    }
}
