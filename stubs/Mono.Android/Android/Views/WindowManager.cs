// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Views
{
	/// <summary>The views shown over other apps (overlay windows), with their window parameters.</summary>
	sealed class WindowManager : Java.Lang.Object, IWindowManager
	{
		readonly List<View> views = new ();

		public void AddView (View view, ViewGroup.LayoutParams @params)
		{
			lock (views) {
				if (views.Contains (view))
					throw new InvalidOperationException ("View has already been added to the window manager.");
				view.LayoutParameters = @params;
				views.Add (view);
			}
		}

		public void UpdateViewLayout (View view, ViewGroup.LayoutParams @params)
		{
			lock (views) {
				if (!views.Contains (view))
					throw new ArgumentException ("View not attached to window manager");
				view.LayoutParameters = @params;
			}
		}

		public void RemoveView (View view)
		{
			lock (views) {
				if (!views.Remove (view))
					throw new ArgumentException ("View not attached to window manager");
			}
		}
	}
}
