// Stand-in for the Square Point of Sale SDK's Java side (com.squareup.sdk.pos, not served here), which 014's bindings call: only the members this project calls.

namespace DeviceApps.Square
{
	/// <summary>ChargeRequest.Success: the fields the bindings read.</summary>
	sealed class ChargeSuccess
	{
		public ChargeSuccess (string? clientTransactionId, string? serverTransactionId, string? requestMetadata)
		{
			this.clientTransactionId = clientTransactionId;
			this.serverTransactionId = serverTransactionId;
			this.requestMetadata = requestMetadata;
		}

		public readonly string? clientTransactionId;
		public readonly string? serverTransactionId;
		public readonly string? requestMetadata;
	}
}
