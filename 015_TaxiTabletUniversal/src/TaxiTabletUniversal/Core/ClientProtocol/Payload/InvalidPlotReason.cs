/*
 * Reasons a plot request was refused. Numbering starts at one, so the default value zero names no
 * reason.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public enum InvalidPlotReason : int
    {
        InvalidPlot = 1,
        AreaPlotNotAvailable = 2,
        RankPlotNotAvailable = 3,
        AreaOnApproachPlotNotAvailable = 4,
        AreaAlreadyFull = 5,
        SoonToClearPlotNotAvailable = 6,
        ForwardPlotNotAvailable = 7
    }
}
