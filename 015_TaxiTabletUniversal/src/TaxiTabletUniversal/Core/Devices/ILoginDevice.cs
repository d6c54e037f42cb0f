namespace TaxiTabletUniversal.Core.Devices
{
    /// <summary>
    /// Told about the outcome of each driver logon.
    /// </summary>
    public interface ILoginDevice
    {
        #region Methods (1) 

        /// <summary>
        /// Notifies the login device of the outcome of a driver logon request.
        /// </summary>
        /// <param name="driverId"></param>
        /// <param name="isAuthorized"></param>
        void NotifyLoginResult(int driverId, bool isAuthorized);

        #endregion Methods 
    }
}
