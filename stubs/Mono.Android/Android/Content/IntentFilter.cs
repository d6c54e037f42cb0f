// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Content
{
	public partial class IntentFilter : Java.Lang.Object
	{
		readonly List<string> actions = new ();

		public IntentFilter ()
		{
		}

		public IntentFilter (string action)
		{
			actions.Add (action);
		}

		public virtual void AddAction (string action) => actions.Add (action);

		public bool HasAction (string? action) => action != null && actions.Contains (action);
	}
}
