/*
 * Holds a flow's states together with the shared Context that actions read and change;
 * FlowScreenManager starts at the first entry of FlowStates.
 */
using System.Collections.Generic;

namespace Sybeno.RBA.SDK.Workflow
{
    public class FlowStateDocument
    {

        public string DefaultState { get; set; }
        public List<FlowState> FlowStates { get; set; } = new List<FlowState>();

        public FlowScreenContext Context { get; set; } = new FlowScreenContext();
    }
}
