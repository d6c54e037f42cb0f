// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Content;
using Android.Util;

namespace Android.Widget
{
	public partial class RelativeLayout : Android.Views.ViewGroup
	{
		public RelativeLayout (Context? context) : base (context)
		{
		}

		public RelativeLayout (Context? context, IAttributeSet? attrs) : base (context, attrs)
		{
		}

		protected override Android.Views.ViewGroup.LayoutParams GenerateDefaultLayoutParams () => new LayoutParams (LayoutParams.WrapContent, LayoutParams.WrapContent);

		public new partial class LayoutParams : Android.Views.ViewGroup.MarginLayoutParams
		{
			public LayoutParams (int width, int height) : base (width, height)
			{
			}
		}
	}
}
