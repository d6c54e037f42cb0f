// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.App
{
	/// <summary>
	/// The application. The first one created is the process's application context; asked for before
	/// any is created, one is made.
	/// </summary>
	public partial class Application : Android.Content.ContextWrapper
	{
		static Android.Content.Context? context;

		public static Android.Content.Context Context => context ??= new Application ();

		public Application ()
		{
			context = this;
		}

		public virtual void OnCreate ()
		{
		}
	}
}
