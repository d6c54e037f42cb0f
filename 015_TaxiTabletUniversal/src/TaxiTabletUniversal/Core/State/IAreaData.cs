/*
 * Read-only area or rank data: its number, whether it is a rank, and its display texts.
 */
namespace TaxiTabletUniversal.Core.State
{
    interface IAreaData
    {
        short AreaRankNumber { get; }
        bool IsRank { get; }
        string AreaRankText { get; }
        string AreaRankNumberText { get; }
        string NumberAndNameText { get; }
        string AreaRankNumberAndNameText { get; }
    }
}
