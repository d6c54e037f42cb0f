// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.App
{
	/// <summary>
	/// The host's process records: the exits it was told of (newest first), none at first.
	/// </summary>
	public partial class ActivityManager : Java.Lang.Object
	{
		public List<ApplicationExitInfo> ExitInfos { get; } = new ();

		public virtual IList<ApplicationExitInfo> GetHistoricalProcessExitReasons (string? packageName, int pid, int maxNum) =>
			ExitInfos.Where (info => pid == 0 || info.Pid == pid).Take (maxNum > 0 ? maxNum : int.MaxValue).ToList ();
	}
}
