// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Content
{
	public partial class Intent
	{
		public Intent (Context packageContext, Type type)
		{
			ComponentType = type;
			Component = new ComponentName (packageContext.PackageName, type.FullName ?? type.Name);
		}

		public ComponentName? Component { get; set; }

		/// <summary>The class of this app the intent names, when it names one.</summary>
		public Type? ComponentType { get; private set; }

		public virtual Intent SetClassName (string packageName, string className)
		{
			Component = new ComponentName (packageName, className);
			return this;
		}
	}
}
