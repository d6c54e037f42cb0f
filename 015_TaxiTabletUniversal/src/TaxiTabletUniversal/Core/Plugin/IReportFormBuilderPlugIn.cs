using TaxiTabletUniversal.Core.ClientProtocol.AdHoc;
using Stream = System.IO.Stream;

namespace TaxiTabletUniversal.Core.Plugin
{
    /// <summary>
    /// IReportFormBuilderPlugIn
    /// Build report for Maui platfrom UI
    /// </summary>
    public interface IReportFormBuilderPlugIn
    {
        //---------------- get report
        /// <summary>
        /// Retrieves data for report based on the passed parameters.
        /// Attaches report file to response.
        /// </summary>
        /// <param name="reportBuilderRequest">The request containing necessary parameters for report data retrieval.</param>
        /// <returns>A <see cref="IPluginReportBuilderResponse"/> containing the requested report data and attached report file.</returns>
        IPluginReportBuilderResponse GetReportData(IReportBuilderRequest reportBuilderRequest);
        /// <summary>
        /// Builds report form 
        /// </summary>
        /// <param name="reportStream"></param>
        /// <param name="reportData"></param>
        /// <returns>File path</returns>
        Task<string> BuildReport(Stream reportStream, object reportData);
    }
}
