// Stand-in for the Square Point of Sale SDK's Java side (com.squareup.sdk.pos, not served here), which 014's bindings call: only the members this project calls.

using Java.Interop;

namespace DeviceApps.Square
{
	[JavaClass ("com/squareup/sdk/pos/PosSdk")]
	sealed class PosSdk
	{
		public static PosClient createClient (Android.Content.Context context, string clientId) => new PosClient (context);
	}
}
