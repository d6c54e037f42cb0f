/*
 * Pairs the engaged workflow document with string resources, each starting as a new empty
 * instance.
 */
namespace Sybeno.RBA.SDK.Workflow
{
    public class TerminalConfiguration
    {
        public FlowStateDocument EngagedWorkflow { get; set; } = new FlowStateDocument();
        public StringResource Strings { get; set; } = new StringResource();
    }
}
