// Stand-in for the Square Point of Sale SDK's Java side (com.squareup.sdk.pos, not served here), which 014's bindings call: only the members this project calls.

namespace DeviceApps.Square
{
	/// <summary>ChargeRequest.Error: the fields the bindings read.</summary>
	sealed class ChargeError
	{
		public ChargeError (ErrorCode code, string? debugDescription, string? requestMetadata)
		{
			this.code = code;
			this.debugDescription = debugDescription;
			this.requestMetadata = requestMetadata;
		}

		public readonly ErrorCode code;
		public readonly string? debugDescription;
		public readonly string? requestMetadata;
	}
}
