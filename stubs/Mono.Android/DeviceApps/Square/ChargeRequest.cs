// Stand-in for the Square Point of Sale SDK's Java side (com.squareup.sdk.pos, not served here), which 014's bindings call: only the members this project calls.

namespace DeviceApps.Square
{
	/// <summary>A charge the builder made: the amount in the currency's smallest unit and what goes with it.</summary>
	sealed class ChargeRequest
	{
		public ChargeRequest (int amount, CurrencyCode currency)
		{
			Amount = amount;
			Currency = currency;
		}

		public int Amount { get; }
		public CurrencyCode Currency { get; }
		public string? Note { get; set; }
		public string? Metadata { get; set; }
	}
}
