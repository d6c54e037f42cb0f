using System;

namespace Sybeno.RBA.SDK.Workflow
{
    /// <summary>
    /// Enum indicating the reason for cancelling a workflow
    /// </summary>
    public enum CancelEnum
    {
        /// <summary>
        /// Cancelling for any other reason than timeout, user cancel, selected card type error or bad reads
        /// </summary>
        Other,

        /// <summary>
        /// Timeout occurred
        /// </summary>
        Timeout,

        /// <summary>
        /// User cancel occured
        /// </summary>
        UserCancel,

        /// <summary>
        /// Card error occurred eg insert when tapping specified or vice versa
        /// </summary>
        SelectedCardTypeError,

        /// <summary>
        /// Card read errors
        /// </summary>
        BadRead

    }
}
