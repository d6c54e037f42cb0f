using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;
using System.Collections.Generic;

namespace TaxiTabletUniversal.Core.Devices
{
    /// <summary>
    /// Interface for all Martin taxi meters
    /// </summary>
    public interface IMeter
    {
        #region Properties (5) 

        string Model { get; }

        string SerialNumber { get; }

        string FirmwareVersion { get; }

        string TariffTableVersion { get; }

        string MeterSettings { get; }

        /// <summary>
        /// Check Supports before calling a feature-specific method.
        /// </summary>
        bool Supports(MeterSupport support);

        bool CanStartFromApp { get; set; }

        #endregion Properties 

        #region Methods (9) 

        void CancelMeterJob();

        void SetEnabled(bool isEnabled);

        void SetHired();

        void ResetVacant();

        void PersistNullFareTrip();

        /// <summary>
        /// Call after the job number has been recorded
        /// </summary>
        /// <param name="priceCents"></param>
        void SetFixedPrice(int priceCents);

        /// <summary>
        /// Call after the job number has been recorded
        /// </summary>
        void ClearFixedPrice();

        void SetExtras(IList<int> extrasCents);

        void SetDiscount(int discountCents);

        void SetTariff(int tariffNumber);

        /// <summary>
        /// closePreviousShift sets whether a shift that is already open is closed first.
        /// </summary>
        void OpenShift(int driverNumber, bool closePreviousShift);
        void CloseShiftAndRetrieveShiftDetails();
        void RequestCurrentShiftDetails();

        /// <summary>
        /// Call this method when printing a diagnostic summary so that some information is up to date
        /// </summary>
        void RequestDiagnosticShiftInformation();
        #endregion Methods
    }
}
