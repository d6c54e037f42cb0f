// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Content;
using Android.Util;

namespace Android.Widget
{
	/// <summary>An adapter: the items a list shows and the view of each.</summary>
	public abstract partial class BaseAdapter : Java.Lang.Object
	{
		public abstract int Count { get; }

		public abstract Java.Lang.Object? GetItem (int position);

		public abstract long GetItemId (int position);

		public abstract Android.Views.View GetView (int position, Android.Views.View? convertView, Android.Views.ViewGroup? parent);

		public virtual void NotifyDataSetChanged ()
		{
		}
	}
}
