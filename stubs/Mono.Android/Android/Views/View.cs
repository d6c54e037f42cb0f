// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Content;
using Android.Util;

namespace Android.Views
{
	/// <summary>
	/// A view: an id, a visibility, a parent and the events the code subscribes to. Nothing is drawn;
	/// a view is looked up by id in the tree the layout inflater built.
	/// </summary>
	public partial class View : Java.Lang.Object
	{
		public View (Context? context)
		{
			Context = context ?? Android.App.Application.Context;
		}

		public View (Context? context, IAttributeSet? attrs) : this (context)
		{
		}

		public View (Context? context, IAttributeSet? attrs, int defStyleAttr) : this (context)
		{
		}

		public View (Context? context, IAttributeSet? attrs, int defStyleAttr, int defStyleRes) : this (context)
		{
		}

		protected View (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
			Context = Android.App.Application.Context;
		}

		public Context Context { get; }

		public virtual int Id { get; set; } = NoId;

		public const int NoId = -1;

		public virtual Java.Lang.Object? Tag { get; set; }

		public virtual ViewStates Visibility { get; set; }

		public virtual bool Enabled { get; set; } = true;

		public IViewParent? Parent { get; internal set; }

		public virtual ViewGroup.LayoutParams? LayoutParameters { get; set; }

		public int Width { get; protected set; }

		public int Height { get; protected set; }

		public virtual float ScaleX { get; set; } = 1;

		public virtual float ScaleY { get; set; } = 1;

		public virtual float Alpha { get; set; } = 1;

		public int PaddingLeft { get; private set; }

		public int PaddingTop { get; private set; }

		public int PaddingRight { get; private set; }

		public int PaddingBottom { get; private set; }

		/// <summary>No window here: the token is null, as for a view not attached to one.</summary>
		public Android.OS.IBinder? WindowToken => null;

		public virtual void SetPadding (int left, int top, int right, int bottom)
		{
			PaddingLeft = left;
			PaddingTop = top;
			PaddingRight = right;
			PaddingBottom = bottom;
		}

		public virtual void Invalidate ()
		{
		}

		/// <summary>This view or the first of its descendants with the id; null if none.</summary>
		public View? FindViewById (int id) => FindViewTraversal (id);

		public T? FindViewById<T> (int id) where T : View => FindViewTraversal (id) as T;

		internal virtual View? FindViewTraversal (int id) => id == Id ? this : null;

		public event EventHandler? Click;

		public event EventHandler<TouchEventArgs>? Touch;

		IOnClickListener? clickListener;

		public virtual void SetOnClickListener (IOnClickListener? l)
		{
			clickListener = l;
		}

		/// <summary>What a tap does: the click listener and the Click handlers run.</summary>
		public virtual bool PerformClick ()
		{
			clickListener?.OnClick (this);
			Click?.Invoke (this, EventArgs.Empty);
			return clickListener != null || Click != null;
		}

		public virtual bool DispatchTouchEvent (MotionEvent e)
		{
			var args = new TouchEventArgs (true, e);
			Touch?.Invoke (this, args);
			return Touch != null && args.Handled;
		}

		protected virtual void OnAttachedToWindow ()
		{
		}

		protected virtual void OnDetachedFromWindow ()
		{
		}

		protected virtual void OnSizeChanged (int w, int h, int oldw, int oldh)
		{
		}

		protected virtual void OnMeasure (int widthMeasureSpec, int heightMeasureSpec)
		{
		}

		public interface IOnClickListener
		{
			void OnClick (View v);
		}

		public class TouchEventArgs : EventArgs
		{
			public TouchEventArgs (bool handled, MotionEvent? e)
			{
				Handled = handled;
				Event = e;
			}

			public bool Handled { get; set; }

			public MotionEvent? Event { get; }
		}

		public static class MeasureSpec
		{
			public static int GetSize (int measureSpec) => measureSpec & 0x3FFFFFFF;
		}
	}
}
