// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Java.Net
{
	/// <summary>The host's own network interfaces and their addresses.</summary>
	public partial class NetworkInterface : Java.Lang.Object
	{
		readonly System.Net.NetworkInformation.NetworkInterface host;

		NetworkInterface (System.Net.NetworkInformation.NetworkInterface host)
		{
			this.host = host;
		}

		public static Java.Util.IEnumeration? NetworkInterfaces =>
			new Enumeration (System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces ().Select (i => new NetworkInterface (i)));

		public virtual string? DisplayName => host.Name;

		/// <summary>Its addresses; an IPv4 one has the broadcast address of its subnet, an IPv6 one none.</summary>
		public virtual IList<InterfaceAddress>? InterfaceAddresses =>
			host.GetIPProperties ().UnicastAddresses.Select (a => new InterfaceAddress (
				new InetAddress (a.Address.ToString ()),
				a.Address.AddressFamily == AddressFamily.InterNetwork ? new InetAddress (Broadcast (a.Address, a.IPv4Mask)) : null)).ToList ();

		static string Broadcast (System.Net.IPAddress address, System.Net.IPAddress mask)
		{
			byte [] a = address.GetAddressBytes (), m = mask.GetAddressBytes ();
			return new System.Net.IPAddress (a.Select ((b, i) => (byte) (b | ~m [i])).ToArray ()).ToString ();
		}

		sealed class Enumeration : Java.Lang.Object, Java.Util.IEnumeration
		{
			readonly IEnumerator<NetworkInterface> items;
			bool hasMore;

			public Enumeration (IEnumerable<NetworkInterface> items)
			{
				this.items = items.GetEnumerator ();
				hasMore = this.items.MoveNext ();
			}

			public bool HasMoreElements => hasMore;

			public Java.Lang.Object? NextElement ()
			{
				var current = items.Current;
				hasMore = items.MoveNext ();
				return current;
			}
		}
	}
}
