// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Content;
using Android.Util;

namespace Android.Widget
{
	/// <summary>An image view: the drawable resource it shows (a missing one is a blank placeholder).</summary>
	public partial class ImageView : Android.Views.View
	{
		public ImageView (Context? context) : base (context)
		{
		}

		public ImageView (Context? context, IAttributeSet? attrs) : base (context, attrs)
		{
		}

		public int ImageResource { get; private set; }

		public bool AdjustViewBounds { get; private set; }

		public virtual void SetImageResource (int resId) => ImageResource = resId;

		public int ImageAlpha { get; private set; } = 255;

		public virtual void SetAlpha (int alpha) => ImageAlpha = alpha;

		public virtual void SetAdjustViewBounds (bool adjustViewBounds) => AdjustViewBounds = adjustViewBounds;
	}
}
