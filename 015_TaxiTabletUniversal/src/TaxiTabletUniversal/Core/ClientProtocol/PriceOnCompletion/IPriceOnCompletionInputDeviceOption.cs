namespace TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion
{
    /// <summary>
    /// One checkable entry in an option field.
    /// </summary>
    public interface IPriceOnCompletionInputDeviceOption
    {
        #region Properties (3) 

        /// <summary>
        /// Temporary context.  Assits with the return processing.
        /// </summary>
        object Context { get; }

        /// <summary>
        /// Left text to draw to the left of the check box.
        /// </summary>
        string LeftText { get; }

        /// <summary>
        /// Right text to draw to the right of the check box.
        /// </summary>
        string RightText { get; }

        /// <summary>
        /// Record whether the option is checked.  A call to AddOptionField of the host will return
        /// a list of options that are intially marked as checked.  Options will also be set to checked
        /// as the driver review the options.  They are unticked when a new option is selected and up 
        /// to MaxToSelect options have been made.
        /// </summary>
        bool Checked { get; set; }

        #endregion Properties 
    }
}
