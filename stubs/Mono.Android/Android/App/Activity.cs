// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.App
{
	/// <summary>
	/// An activity. What it starts is kept with the context's started activities; the runtime
	/// permissions it asks for are granted.
	/// </summary>
	public partial class Activity : Android.Content.ContextWrapper
	{
		public virtual void StartActivityForResult (Android.Content.Intent intent, int requestCode) => StartActivity (intent);

		public virtual void RequestPermissions (string[] permissions, int requestCode) => Grant (permissions);
	}
}
