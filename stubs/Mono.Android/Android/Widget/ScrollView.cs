// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Content;
using Android.Util;

namespace Android.Widget
{
	public partial class ScrollView : FrameLayout
	{
		public ScrollView (Context? context) : base (context)
		{
		}

		public ScrollView (Context? context, IAttributeSet? attrs) : base (context, attrs)
		{
		}
	}
}
