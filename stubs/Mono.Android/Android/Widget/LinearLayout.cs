// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Content;
using Android.Util;

namespace Android.Widget
{
	public partial class LinearLayout : Android.Views.ViewGroup
	{
		public LinearLayout (Context? context) : base (context)
		{
		}

		public LinearLayout (Context? context, IAttributeSet? attrs) : base (context, attrs)
		{
		}

		public Orientation Orientation { get; set; }

		public new partial class LayoutParams : Android.Views.ViewGroup.MarginLayoutParams
		{
			public LayoutParams (int width, int height) : base (width, height)
			{
			}
		}
	}
}
