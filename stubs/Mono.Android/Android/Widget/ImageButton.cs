// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Content;
using Android.Util;

namespace Android.Widget
{
	public partial class ImageButton : ImageView
	{
		public ImageButton (Context? context) : base (context)
		{
		}

		public ImageButton (Context? context, IAttributeSet? attrs) : base (context, attrs)
		{
		}
	}
}
