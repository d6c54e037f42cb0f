namespace TaxiTabletUniversal.Core.ClientProtocol.PriceOnCompletion
{
    /// <summary>
    /// A device, such as a screen, on which the price on completion is entered. Its Host supplies
    /// the fields and receives the results.
    /// </summary>
    public interface IPriceOnCompletionInputDevice
    {
        #region Events (1) 

        /// <summary>
        /// Raised when the device connects or disconnects. Read IsConnected in the handler.
        /// </summary>
        event InvokedMethod<IPriceOnCompletionInputDevice> OnConnectState;

        #endregion Events 

        #region Properties (2) 

        /// <summary>
        /// The host for the device.
        /// </summary>
        IPriceOnCompletionInputDeviceHost Host { get; set; }

        /// <summary>
        /// Get the Order that the device is to be displayed at.  Order has range 0-99.  Higher values will be displayed after lower values.
        /// </summary>
        int Order { get; }

        /// <summary>
        /// Return true if the device is connected.
        /// </summary>
        bool IsConnected { get; }

        /// <summary>
        /// Indicate the device is waiting for passenger.
        /// </summary>
        DeviceOperationStatus Status { get; }
        #endregion Properties 

        #region Methods (9) 

        /// <summary>
        /// Request the device to be idle.  Either the device terminated automatically.  It never come back to the host, or the
        /// device didn't request a termination.  It indicates lost communications.
        /// </summary>
        void Idle(); //: send bye message to device, disable device, reset connected

        /// <summary>
        /// Indicate a job is starting.  Check state has changed and update device presentation accordingly.
        /// </summary>
        void JobStarted();

        /// <summary>
        /// Indicate to the device that the job is being finalisd.  This is usually triggered by the device or host.
        /// </summary>
        void JobFinalizationStarted();

        /// <summary>
        /// Indicate a job has finished.  Check the state and update the presentation accordingly.
        /// </summary>
        void JobFinished();

        /// <summary>
        /// Indicate a job property that is presented has changed.
        /// </summary>
        void FinalisedJobAltered();

        /// <summary>
        /// Indicate the job status has changed.  Try to get it on the display.  Check state.
        /// </summary>
        void JobStatusUpdated();

        /// <summary>
        /// Invoked when one of the SummaryFields presented to the device via the device host changes.  This happens when the user edit the 
        /// fields and sends the updated values.
        /// </summary>
        void SummaryFieldsChanged();

        /// <summary>
        /// Request the device to come back into focus and display the summary.  Check state.
        /// </summary>
        void DisplaySummary();

        /// <summary>
        /// The devices was selected for editing by the host.  Edit the field and return the result.  Check state.
        /// </summary>
        void EditField(IPriceOnCompletionInputDeviceField field);
        #endregion Methods 

        #region Inherited (1) 

        /// <summary>
        /// Identifies the kind of device user.
        /// </summary>
        string UserType { get; }

        #endregion Inherited 
    }
}
