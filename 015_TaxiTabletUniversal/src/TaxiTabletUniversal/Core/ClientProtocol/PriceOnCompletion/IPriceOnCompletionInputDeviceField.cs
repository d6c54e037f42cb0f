namespace TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion
{
    using TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion.Fields;

    /// <summary>
    /// The contract for one entry on a price-on-completion screen. The display properties control
    /// how the entry is shown and edited.
    /// </summary>
    public interface IPriceOnCompletionInputDeviceField
    {
        #region Properties (8) 

        /// <summary>
        /// Temporary context.  Assits with the return processing.
        /// </summary>
        object Context { get; }

        /// <summary>
        /// The prompt to be displayed when the device is waiting for input.
        /// </summary>
        string PromptText { get; }

        /// <summary>
        /// The current value of the field.
        /// </summary>
        string ValueText { get; }
        
        /// <summary>
        /// Label for action on edit button.  When confirmation is required this should say "Confirm"
        /// </summary>
        string EditButtonLabel { get; }

        /// <summary>
        /// The colour of the Edit Button that indicate the status of the field.  Confirm values should be Orange, 
        /// requiresCompleting values Red and Completed values should be Green.
        /// </summary>
        string EditButtonColor { get; }

        /// <summary>
        /// Some buttons like yes/no/accept types of choices may not require an edit button.
        /// </summary>
        bool ShowEditButton { get; }

        /// <summary>
        /// Equipment such as PAXsim can only display one field at a time, so setting this to false
        /// allows the device to play the speech for a field without exposing the field.  If true
        /// then edit button will appear for this field (if other properties specify).
        /// </summary>
        bool ShowOnSummary { get; }

        /// <summary>
        /// Indicates whether the edit button should be disabled, and cannot be accessed.
        /// Visibility is not affected - this is a separate property.
        /// </summary>
        bool DisableEditButton { get; }

        /// <summary>
        /// The importance of the field.  Normal importance fields do not draw the attention of the driver.
        /// </summary>
        FieldImportance Importance { get; }
        #endregion Properties 
    }
}
