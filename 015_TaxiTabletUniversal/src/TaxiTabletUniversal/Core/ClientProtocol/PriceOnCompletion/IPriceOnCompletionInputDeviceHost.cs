using System.Collections.Generic;

namespace TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion
{
    /// <summary>
    /// The host side for input devices. The devices report field edits here, and it decides when
    /// the job can be finalised.
    /// </summary>
    public interface IPriceOnCompletionInputDeviceHost
    {
        #region Methods (5) 

        /// <summary>
        /// Get the Job context.
        /// </summary>
        object JobContext { get; }

        /// <summary>
        /// Get the list of summary fields.  These are the fields that are rendered by those input devices that present 
        /// the results in a summary form.
        /// </summary>
        List<IPriceOnCompletionInputDeviceField> SummaryFields { get; }

        /// <summary>
        /// Get the list of card swipe fields.  These are the fields associated with swipe card transactions that are likely to 
        /// be completed by a non driver, such as the passenger.
        /// </summary>
        List<IPriceOnCompletionInputDeviceField> CardSwipes { get; }

        /// <summary>
        /// Get the list of payment method fields.  These are the fields associated with payment methods.  Swipe cards are included as a payment method
        /// but they are only completed by drivers.
        /// </summary>
        List<IPriceOnCompletionInputDeviceField> PaymentMethods { get; }

        /// <summary>
        /// Invoked when a field is accepted.
        /// </summary>
        /// <param name="field"></param>
        void FieldAccepted(IPriceOnCompletionInputDeviceField field);

        /// <summary>
        /// Invoked when a field is rejected.  Restore field to previous value and update input devices.
        /// </summary>
        /// <param name="field"></param>
        void FieldCancelled(IPriceOnCompletionInputDeviceField field);

        /// <summary>
        /// A summary field has been selected.  Provides input devices with a mechanism to focus on specific fields.
        /// </summary>
        /// <param name="field"></param>
        void SummaryFieldSelected(IPriceOnCompletionInputDeviceField field);

        /// <summary>
        /// Returns true if the host is in a state that allows finalisation.  For example this will return false if a card payment is still processing.
        /// </summary>
        bool CanFinalise { get; }

        /// <summary>
        /// Invoke when the PriceOfCompletion job is finalised.  The host will send the JobMeter_off and close the PaXSim window.
        /// </summary>
        void Finalised();         

        #endregion Methods 
    }
}
