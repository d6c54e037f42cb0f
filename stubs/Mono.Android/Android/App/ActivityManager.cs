// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.App
{
	/// <summary>
	/// The host's process records: the exits it was told of (newest first), none at first.
	/// </summary>
	public partial class ActivityManager : Java.Lang.Object
	{
		public List<ApplicationExitInfo> ExitInfos { get; } = new ();

		/// <summary>The host's memory as the runtime sees it.</summary>
		public virtual void GetMemoryInfo (MemoryInfo? outInfo)
		{
			if (outInfo == null)
				return;
			var info = GC.GetGCMemoryInfo ();
			outInfo.TotalMem = info.TotalAvailableMemoryBytes;
			outInfo.AvailMem = info.TotalAvailableMemoryBytes - info.MemoryLoadBytes;
		}

		public partial class MemoryInfo : Java.Lang.Object
		{
			public long AvailMem { get; set; }

			public long TotalMem { get; set; }
		}

		public virtual IList<ApplicationExitInfo> GetHistoricalProcessExitReasons (string? packageName, int pid, int maxNum) =>
			ExitInfos.Where (info => pid == 0 || info.Pid == pid).Take (maxNum > 0 ? maxNum : int.MaxValue).ToList ();
	}
}
