// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Java.Interop
{
	/// <summary>The Java class of a peer type; with no Java VM its class reference is null.</summary>
	public class JniType
	{
		public JniType (string name)
		{
			Name = name;
		}

		public string Name { get; }

		public JniObjectReference PeerReference { get; }
	}
}
