using System;

namespace Sybeno.RBA.SDK.TAG
{
    /// <summary>
    /// Enum used to support the Action Failure Process defined in Tag.cs
    /// </summary>
    public enum ActionFailureProcess
    {
        /// <summary>
        /// What to do when a tag action fails: stop, continue, or undo.
        /// </summary>
        Abort,

        CarryOn,

        Revert
    }
}
