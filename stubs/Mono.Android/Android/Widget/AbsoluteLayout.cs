// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Content;
using Android.Util;

namespace Android.Widget
{
	public partial class AbsoluteLayout : Android.Views.ViewGroup
	{
		public AbsoluteLayout (Context? context) : base (context)
		{
		}

		public AbsoluteLayout (Context? context, IAttributeSet? attrs) : base (context, attrs)
		{
		}
	}
}
