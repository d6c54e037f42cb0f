// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Util
{
	/// <summary>The screen: a 1280x800 landscape tablet at mdpi (one pixel a dp).</summary>
	public partial class DisplayMetrics : Java.Lang.Object
	{
		public int WidthPixels { get; set; } = 1280;

		public int HeightPixels { get; set; } = 800;

		public float Density { get; set; } = 1;
	}
}
