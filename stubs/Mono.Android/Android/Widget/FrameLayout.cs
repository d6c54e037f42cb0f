// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Content;
using Android.Util;

namespace Android.Widget
{
	public partial class FrameLayout : Android.Views.ViewGroup
	{
		public FrameLayout (Context? context) : base (context)
		{
		}

		public FrameLayout (Context? context, IAttributeSet? attrs) : base (context, attrs)
		{
		}

		public new partial class LayoutParams : Android.Views.ViewGroup.MarginLayoutParams
		{
			public LayoutParams (int width, int height) : base (width, height)
			{
			}

			public Android.Views.GravityFlags Gravity { get; set; }
		}
	}
}
