// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Views
{
	public partial class WindowManagerLayoutParams : ViewGroup.LayoutParams
	{
		public WindowManagerLayoutParams () : base (MatchParent, MatchParent)
		{
		}

		public int X { get; set; }

		public int Y { get; set; }

		public WindowManagerTypes Type { get; set; }

		public WindowManagerFlags Flags { get; set; }

		public GravityFlags Gravity { get; set; }

		public Android.Graphics.Format Format { get; set; }
	}
}
