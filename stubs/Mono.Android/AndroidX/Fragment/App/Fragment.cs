// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using Android.OS;
using Android.Views;

namespace AndroidX.Fragment.App
{
	/// <summary>A fragment: its lifecycle methods, which the host's fragment manager calls.</summary>
	public partial class Fragment : Java.Lang.Object
	{
		/// <summary>The activity the fragment is added to; the fragment manager sets it.</summary>
		public FragmentActivity? Activity { get; set; }

		public Android.Content.Context? Context => Activity;

		public virtual View? View => null;

		public virtual void OnInflate (Android.App.Activity activity, Android.Util.IAttributeSet attrs, Bundle? savedInstanceState)
		{
		}

		public virtual void OnCreate (Bundle? savedInstanceState)
		{
		}

		public virtual View? OnCreateView (LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState) => null;

		public virtual void OnStart ()
		{
		}

		public virtual void OnResume ()
		{
		}

		public virtual void OnPause ()
		{
		}

		public virtual void OnStop ()
		{
		}

		public virtual void OnDestroyView ()
		{
		}

		public virtual void OnDestroy ()
		{
		}
	}
}
