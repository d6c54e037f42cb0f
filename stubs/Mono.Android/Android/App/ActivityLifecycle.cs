// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
	/// <summary>
	/// The activity's lifecycle methods, which the host calls (Android's part), each once per step
	/// (a started activity is not started again, nor a paused one paused); its content view is a
	/// frame the layout inflater fills. A created activity reordered to the front is started and
	/// resumed, the one in front paused and stopped.
	/// </summary>
	public partial class Activity : Android.Content.ContextWrapper
	{
		static readonly List<Activity> created = new ();
		static Activity? front;
		Android.Widget.FrameLayout? content;
		bool started, resumed;

		public Activity ()
		{
		}

		protected Activity (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>The intent that started the activity; the host sets it.</summary>
		public virtual Intent? Intent { get; set; }

		public Application? Application => Android.App.Application.Context as Application;

		public virtual LayoutInflater LayoutInflater => LayoutInflater.From (this);

		public virtual Window? Window { get; } = new Window ();

		public Android.Media.Stream VolumeControlStream { get; set; }

		public bool IsFinishing { get; private set; }

		Android.Widget.FrameLayout Content => content ??= new Android.Widget.FrameLayout (this);

		protected virtual void OnCreate (Bundle? savedInstanceState)
		{
		}

		public virtual void OnCreate (Bundle? savedInstanceState, PersistableBundle? persistentState)
		{
		}

		protected virtual void OnStart ()
		{
		}

		protected virtual void OnResume ()
		{
		}

		protected virtual void OnPause ()
		{
		}

		protected virtual void OnStop ()
		{
		}

		protected virtual void OnDestroy ()
		{
		}

		public virtual void OnAttachedToWindow ()
		{
		}

		public virtual void OnLowMemory ()
		{
		}

		public virtual void OnBackPressed ()
		{
			Finish ();
		}

		public virtual void Finish ()
		{
			IsFinishing = true;
			ReturnResult ();
		}

		public virtual void FinishAffinity ()
		{
			Finish ();
		}

		public virtual bool MoveTaskToBack (bool nonRoot) => true;

		public bool RequestWindowFeature (WindowFeatures featureId) => true;

		public virtual void SetContentView (int layoutResID)
		{
			Content.RemoveAllViews ();
			LayoutInflater.Inflate (layoutResID, Content, true);
		}

		public virtual void SetContentView (View view)
		{
			Content.RemoveAllViews ();
			Content.AddView (view);
		}

		public virtual void SetContentView (View view, ViewGroup.LayoutParams? @params)
		{
			Content.RemoveAllViews ();
			if (@params != null)
				Content.AddView (view, @params);
			else
				Content.AddView (view);
		}

		/// <summary>
		/// The inflater asks the activity first for each element's view (the activity is its
		/// factory, LayoutInflater.IFactory2); null lets the inflater create the view itself.
		/// </summary>
		public virtual View? OnCreateView (View? parent, string name, Context context, Android.Util.IAttributeSet attrs) => null;

		public View? FindViewById (int id) => Content.FindViewById (id);

		public T? FindViewById<T> (int id) where T : View => Content.FindViewById<T> (id);

		internal void PerformCreate (Bundle? savedInstanceState)
		{
			OnCreate (savedInstanceState);
			lock (created)
				created.Add (this);
		}

		internal void PerformStart ()
		{
			if (!started) {
				started = true;
				OnStart ();
			}
		}

		internal void PerformResume ()
		{
			if (!resumed) {
				resumed = true;
				front = this;
				OnResume ();
			}
		}

		internal void PerformPause ()
		{
			if (resumed) {
				resumed = false;
				OnPause ();
			}
		}

		internal void PerformStop ()
		{
			if (started) {
				started = false;
				OnStop ();
			}
		}

		internal void PerformDestroy ()
		{
			lock (created)
				created.Remove (this);
			OnDestroy ();
		}

		/// <summary>The created activity of this type, if any, comes to the front.</summary>
		internal static void ReorderToFront (Type? type)
		{
			Activity? activity;
			lock (created)
				activity = created.LastOrDefault (a => a.GetType () == type);
			if (activity == null || activity.resumed)
				return;
			if (front is { resumed: true } previous) {
				previous.PerformPause ();
				previous.PerformStop ();
			}
			activity.PerformStart ();
			activity.PerformResume ();
		}

		/// <summary>No UI thread here: the action runs on the caller's thread.</summary>
		public void RunOnUiThread (Action action) => action ();
	}
}
