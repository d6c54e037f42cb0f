using System;

namespace Sybeno.RBA.SDK.Workflow
{
    /// <summary>
    /// Enum used to support the Card Types defined in Workflow.cs
    /// </summary>
    public enum CardTypes
    {
        /// <summary>
        /// Unspecified is the default value of this enum.
        /// </summary>
        Unspecified,

        Credit,

        Interac,

        MSRDebit,

        Debit,

        EBT,

        Cash
    }
}
