// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.App
{
	public sealed partial class ApplicationExitInfo : Java.Lang.Object
	{
		public int Pid { get; set; }

		public int Reason { get; set; }

		public int Status { get; set; }

		public long Timestamp { get; set; }

		public string? Description { get; set; }
	}
}
