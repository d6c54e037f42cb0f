// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Content
{
	public partial class Intent
	{
		/// <summary>An explicit intent: the component is the class to start.</summary>
		public Intent (Context packageContext, Type type)
		{
			Component = new ComponentName (packageContext, type);
		}

		public ComponentName? Component { get; set; }
	}
}
