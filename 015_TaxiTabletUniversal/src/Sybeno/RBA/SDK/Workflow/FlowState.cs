/*
 * Describes one state of a screen flow: its labels, its buttons and its screen name, plus action
 * lists that run on enter, on leave or on a button press, where each inner array is a verb
 * followed by its arguments as FlowScreenManager.PerformActions interprets them.
 */
using System.Collections.Generic;

namespace Sybeno.RBA.SDK.Workflow
{
    public class FlowState
    {
        public string Id { get; set; }
        public class Label
        {
            public string Id { get; set;}
            public string Text { get; set; }
        }

        public List<Label> Labels { get; } = new List<Label>();

        public class Button
        {
            public string Id { get; set;}
            public string KeyId { get; set; }            

            public string[][] Actions { get; set; }

            public string[] Hidden { get; set; }
        }
        public List<Button> Buttons { get; } = new List<Button>();

        public string Screen { get;set; }

        public string[][] EnterActions { get; set; }

        public string[][] LeaveActions { get; set; }


    }
}
