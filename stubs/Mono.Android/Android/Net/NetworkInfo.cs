// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Net
{
	public partial class NetworkInfo : Java.Lang.Object
	{
		public NetworkInfo (ConnectivityType type, bool isConnected)
		{
			Type = type;
			IsConnected = isConnected;
		}

		public ConnectivityType Type { get; }

		public bool IsConnected { get; }

		public string TypeName => Type.ToString ().ToUpperInvariant ();

		public override string ToString () => $"[type: {TypeName}, state: {(IsConnected ? "CONNECTED" : "DISCONNECTED")}]";
	}
}
