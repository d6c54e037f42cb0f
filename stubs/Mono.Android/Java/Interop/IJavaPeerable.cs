// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Java.Interop
{
	public interface IJavaPeerable : IDisposable
	{
		JniPeerMembers JniPeerMembers { get; }
		JniObjectReference PeerReference { get; }
	}
}
