// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Content;
using Android.Util;

namespace Android.Views
{
	/// <summary>A view holding child views, in order.</summary>
	public abstract partial class ViewGroup : View, IViewParent
	{
		readonly List<View> children = new ();

		protected ViewGroup (Context? context) : base (context)
		{
		}

		protected ViewGroup (Context? context, IAttributeSet? attrs) : base (context, attrs)
		{
		}

		protected ViewGroup (Context? context, IAttributeSet? attrs, int defStyleAttr) : base (context, attrs, defStyleAttr)
		{
		}

		public virtual void AddView (View child)
		{
			// Throws InvalidOperationException here; Android throws
			// Java.Lang.IllegalStateException with this message.
			if (child.Parent != null)
				throw new InvalidOperationException ("The specified child already has a parent. You must call removeView() on the child's parent first.");
			child.LayoutParameters ??= GenerateDefaultLayoutParams ();
			children.Add (child);
			child.Parent = this;
		}

		public virtual void AddView (View child, LayoutParams @params)
		{
			// Sets the child's layout parameters before AddView checks for a parent, so they
			// change even when that check throws. Android checks the parent first.
			child.LayoutParameters = @params;
			AddView (child);
		}

		public virtual void RemoveView (View view)
		{
			if (children.Remove (view))
				view.Parent = null;
		}

		public virtual void RemoveAllViews ()
		{
			foreach (var child in children)
				child.Parent = null;
			children.Clear ();
		}

		protected virtual LayoutParams GenerateDefaultLayoutParams () => new LayoutParams (LayoutParams.WrapContent, LayoutParams.WrapContent);

		internal override View? FindViewTraversal (int id)
		{
			if (id == Id)
				return this;
			foreach (var child in children) {
				var found = child.FindViewTraversal (id);
				if (found != null)
					return found;
			}
			return null;
		}

		public partial class LayoutParams : Java.Lang.Object
		{
			public const int MatchParent = -1;
			public const int WrapContent = -2;

			public LayoutParams (int width, int height)
			{
				Width = width;
				Height = height;
			}

			public int Width { get; set; }

			public int Height { get; set; }
		}

		public partial class MarginLayoutParams : LayoutParams
		{
			public MarginLayoutParams (int width, int height) : base (width, height)
			{
			}

			public int LeftMargin { get; set; }

			public int TopMargin { get; set; }

			public int RightMargin { get; set; }

			public int BottomMargin { get; set; }

			public void SetMargins (int left, int top, int right, int bottom)
			{
				LeftMargin = left;
				TopMargin = top;
				RightMargin = right;
				BottomMargin = bottom;
			}
		}
	}
}
