// Stand-in for the Square Point of Sale SDK's Java side (com.squareup.sdk.pos, not served here), which 014's bindings call: only the members this project calls.

namespace DeviceApps.Square
{
	/// <summary>The CurrencyCode enum: one constant for each ISO 4217 code asked for.</summary>
	[Java.Interop.JavaClass ("com/squareup/sdk/pos/CurrencyCode")]
	sealed class CurrencyCode
	{
		static readonly Dictionary<string, CurrencyCode> constants = new ();

		readonly string name;

		CurrencyCode (string name)
		{
			this.name = name;
		}

		public static CurrencyCode valueOf (string name)
		{
			lock (constants) {
				if (!constants.TryGetValue (name, out var constant))
					constants [name] = constant = new CurrencyCode (name);
				return constant;
			}
		}

		public override string ToString () => name;
	}
}
