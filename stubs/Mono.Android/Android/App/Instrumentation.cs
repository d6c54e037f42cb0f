// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.App
{
	/// <summary>How the system drives an application's and its activities' lifecycles.</summary>
	public partial class Instrumentation : Java.Lang.Object
	{
		public virtual void CallApplicationOnCreate (Application app) => app.OnCreate ();

		public virtual void CallActivityOnCreate (Activity activity, Android.OS.Bundle? icicle) => activity.PerformCreate (icicle);

		public virtual void CallActivityOnStart (Activity activity) => activity.PerformStart ();

		public virtual void CallActivityOnResume (Activity activity) => activity.PerformResume ();

		public virtual void CallActivityOnPause (Activity activity) => activity.PerformPause ();

		public virtual void CallActivityOnStop (Activity activity) => activity.PerformStop ();

		public virtual void CallActivityOnDestroy (Activity activity) => activity.PerformDestroy ();
	}
}
