// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Content;
using Android.Util;

namespace Android.Widget
{
	public abstract partial class AdapterView : Android.Views.ViewGroup
	{
		protected AdapterView (Context? context) : base (context)
		{
		}

		protected AdapterView (Context? context, IAttributeSet? attrs) : base (context, attrs)
		{
		}

		public virtual BaseAdapter? Adapter { get; set; }

		public int Count => Adapter?.Count ?? 0;
	}
}
