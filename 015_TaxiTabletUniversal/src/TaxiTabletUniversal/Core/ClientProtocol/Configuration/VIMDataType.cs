/*
 * Selects how a VIM data field is filled: fixed text, a number, or a choice from a list.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    public enum VIMDataType : int
    {
        FixedMessage = 0,
        RankNumber = 1,
        AreaNumber = 2,
        RankOrAreaNumber = 3,
        NumberWithRangeChecking = 4,
        SelectionList = 5
    }
}
