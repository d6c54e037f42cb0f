using System;

namespace Sybeno.RBA.SDK.Workflow
{
    /// <summary>
    /// Enum used to support the Sale Transaction tip types defined in Workflow.cs
    /// </summary>
    public enum TipType
    {
        /// <summary>
        /// Sandard is the default value; the spelling is the member name callers use.
        /// </summary>
        Sandard,

        Manual,

        None
    }
}
