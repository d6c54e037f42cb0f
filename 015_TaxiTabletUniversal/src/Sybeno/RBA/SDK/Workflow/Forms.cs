namespace Sybeno.RBA.SDK.Workflow
{
    /// <summary>
    /// Helper class to get form names for use
    /// Forms tend to change, so the form names are kept here in one place.
    /// </summary>
    public class Forms
    {
        /// <summary>
        /// Logo form
        /// </summary>
        public const string LOGO = "LOGO.K3Z";
        /// <summary>
        /// Offline form
        /// </summary>
        public const string OFFLINE = "OFFLINE.K3Z";
        /// <summary>
        /// Tip input form
        /// </summary>
        public const string TIP_FORM_NUMBER = "TIPINPUT.K3Z";
        /// <summary>
        /// Prompts to swipe card
        /// </summary>
        public const string CARD_FORM_NUMBER = "SWIPE23.K3Z";
        /// <summary>
        /// Enter pin form
        /// </summary>
        public const string PIN_ENTRY_FORM = "PIN.K3Z";
        /// <summary>
        /// Form that shows payment status messages to the user
        /// </summary>
        public const string PAYMENT_STATUS_FORM = "MSG24.K3Z";
        /// <summary>
        /// Payment type select form
        /// </summary>
        public const string PAYMENT_TYPE_FORM = "DEB_CRE.K3Z";
        /// <summary>
        /// Welcome form
        /// </summary>
        public const string WELCOME_FORM = "WELCOME.K3Z";
        /// <summary>
        /// Thank you form
        /// </summary>
        public const string THANK_YOU_FORM = "THANKYOU.K3Z";
        /// <summary>
        /// Form that shows the total payment for a transaction
        /// </summary>
        public const string SHOW_TOTAL_AMOUNT_FORM = "TOTALPAY.K3Z";
        /// <summary>
        /// Form that provides progress text area when processing
        /// </summary>
        public const string PROCESSING_FORM = "PROCESS.K3Z";
        /// <summary>
        /// Form to ask if a paper receipt is needed or not
        /// </summary>
        public const string PRINT_RECEIPTS_FORM = "PRINT.K3Z";
        /// <summary>
        /// Form with yes and no buttons
        /// </summary>
        public const string YES_NO_FORM = "YESNO.K3Z";
    }
}
