namespace TaxiTabletUniversal.Core.Devices
{
    /// <summary>
    /// Interface for all Roof Light devices
    /// </summary>
    public interface IRoofLightControl
    {
        #region Properties (1) 

        /// <summary>
        /// Indicates whether a driver can handle the roof light via SetOnOffActivation
        /// </summary>
        bool DriverToggleEnabled { get; }

        #endregion Properties 

        #region Methods (1) 

        /// <summary>
        /// Sets the Control to on or off. If on,sets the tariff
        /// </summary>
        void SetRoofLight(bool lightOn, int tariffNumber);

        #endregion Methods 
    }
}
