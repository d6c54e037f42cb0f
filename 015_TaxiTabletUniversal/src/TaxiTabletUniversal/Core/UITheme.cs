/*
 * Day theme, night theme, or follow the operating system's setting.
 */
namespace TaxiTabletUniversal.Core
{
	public enum UITheme
	{
		Day,
		Night,
		FollowOs
	}
}
