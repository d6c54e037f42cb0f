/*
 * Receipt, job sheet, shift report and free-text printing.
 */
using MelbeMex.Taxi.WebAPI.Internal.Model.Mobile;

namespace TaxiTabletUniversal.Core.Devices
{
    ///<summary>
    /// Interface for printers that can print receipts
    ///</summary>
    public interface IPrinter
    {
        #region Methods

        /// <summary>
        /// Returns the receipt text for display without printing it, with the given top and bottom
        /// margins applied.
        /// </summary>
        string PreviewReceipt(JobData jobData, PaymentDetails paymentDetails, bool isDriver, int topMargin, int bottomMargin);

        int PrinterCharactersPerLine { get; }

        /// <summary>
        /// isDriver defaults to false, so a call with two arguments prints the non-driver copy.
        /// </summary>
        void PrintReceipt(JobData jobData, PaymentDetails paymentDetails, bool isDriver = false);

        void PrintJobSheet(JobData jobData);
        /// <summary>
        /// The report type is nullable, so callers may pass null for it.
        /// </summary>
        void PrintShiftReport(LogonEndOfShiftReportType? endOfShiftReportType, ShiftDataExtended shiftData);

        void PrintText(string text);

        #endregion Methods
    }
}
