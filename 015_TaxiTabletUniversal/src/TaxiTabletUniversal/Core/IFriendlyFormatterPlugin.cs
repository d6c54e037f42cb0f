/*
 * Formatting hook given its formatter, the format both lowercased and as written, and the
 * argument.
 */
namespace TaxiTabletUniversal.Core
{
	public interface IFriendlyFormatterPlugin
	{
		string FriendlyFormat(FriendlyFormatter friendlyFormatter, string formatLower, string format, object arg);
	}
}
