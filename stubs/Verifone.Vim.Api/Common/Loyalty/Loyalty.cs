// Stand-in for the Verifone VIM API (not served here): only the members this project calls.
namespace Verifone.Vim.Api.Common.Loyalty
{
    public enum LoyaltyHandlingType { DO_NOT_QUERY, QUERY_AUTOMATICALLY, QUERY_AUTOMATICALLY_BUT_STOP_AFTER_CARD_READ }

    public class LoyaltyAccount
    {
    }
}
