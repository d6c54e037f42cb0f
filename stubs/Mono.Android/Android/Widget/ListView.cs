// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Content;
using Android.Util;

namespace Android.Widget
{
	public partial class ListView : AdapterView
	{
		public ListView (Context? context) : base (context)
		{
		}

		public ListView (Context? context, IAttributeSet? attrs) : base (context, attrs)
		{
		}

		/// <summary>The position scrolled to last.</summary>
		public int ScrolledPosition { get; private set; }

		public void SmoothScrollToPosition (int position) => ScrolledPosition = Math.Clamp (position, 0, Math.Max (0, Count - 1));
	}
}
