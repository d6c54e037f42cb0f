// Stand-in for the Square Point of Sale SDK's Java side (com.squareup.sdk.pos, not served here), which 014's bindings call: only the members this project calls.

namespace DeviceApps.Square
{
	/// <summary>The ChargeRequest.TenderType enum: the constant the bindings read.</summary>
	[Java.Interop.JavaClass ("com/squareup/sdk/pos/ChargeRequest$TenderType")]
	sealed class TenderType
	{
		readonly string name;

		TenderType (string name)
		{
			this.name = name;
		}

		public static TenderType CARD { get; } = new ("CARD");

		public override string ToString () => name;
	}
}
