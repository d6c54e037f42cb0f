// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Content;
using Android.Util;

namespace Android.Widget
{
	public partial class Button : TextView
	{
		public Button (Context? context) : base (context)
		{
		}

		public Button (Context? context, IAttributeSet? attrs) : base (context, attrs)
		{
		}

		public Button (Context? context, IAttributeSet? attrs, int defStyleAttr) : base (context, attrs, defStyleAttr)
		{
		}

		public Button (Context? context, IAttributeSet? attrs, int defStyleAttr, int defStyleRes) : base (context, attrs, defStyleAttr, defStyleRes)
		{
		}

		protected Button (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
