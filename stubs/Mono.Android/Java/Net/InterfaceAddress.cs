// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Java.Net
{
	public partial class InterfaceAddress : Java.Lang.Object
	{
		public InterfaceAddress (InetAddress address, InetAddress? broadcast)
		{
			Address = address;
			Broadcast = broadcast;
		}

		public virtual InetAddress? Address { get; }

		public virtual InetAddress? Broadcast { get; }
	}
}
