// Stand-in for the Square Point of Sale SDK's Java side (com.squareup.sdk.pos, not served here), which 014's bindings call: only the members this project calls.

namespace DeviceApps.Square
{
	/// <summary>The ChargeRequest.ErrorCode enum: the constant named by an answer's error code.</summary>
	sealed class ErrorCode
	{
		static readonly Dictionary<string, ErrorCode> constants = new ();

		readonly string name;

		ErrorCode (string name)
		{
			this.name = name;
		}

		internal static ErrorCode Named (string? resultErrorCode)
		{
			var name = resultErrorCode ?? "NO_RESULT";
			lock (constants) {
				if (!constants.TryGetValue (name, out var constant))
					constants [name] = constant = new ErrorCode (name);
				return constant;
			}
		}

		public override string ToString () => name;
	}
}
