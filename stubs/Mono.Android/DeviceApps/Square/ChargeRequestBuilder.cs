// Stand-in for the Square Point of Sale SDK's Java side (com.squareup.sdk.pos, not served here), which 014's bindings call: only the members this project calls.

namespace DeviceApps.Square
{
	/// <summary>
	/// Builds a charge: the amount, currency, note and metadata go to the Point of Sale app; the customer,
	/// location, auto-return and tender choices are taken and not carried (the app takes a card and answers).
	/// </summary>
	[Java.Interop.JavaClass ("com/squareup/sdk/pos/ChargeRequest$Builder")]
	sealed class ChargeRequestBuilder
	{
		readonly ChargeRequest request;

		public ChargeRequestBuilder (int amount, CurrencyCode currencyCode)
		{
			request = new ChargeRequest (amount, currencyCode);
		}

		public ChargeRequestBuilder note (string? note)
		{
			request.Note = note;
			return this;
		}

		public ChargeRequestBuilder requestMetadata (string? metadata)
		{
			request.Metadata = metadata;
			return this;
		}

		public ChargeRequestBuilder customerId (string? customerId)
		{
			return this;
		}

		public ChargeRequestBuilder enforceBusinessLocation (string? locationId)
		{
			return this;
		}

		public ChargeRequestBuilder autoReturn (long timeout, object? unit)
		{
			return this;
		}

		public ChargeRequestBuilder restrictTendersTo (object? []? tenderTypes)
		{
			return this;
		}

		public ChargeRequest build () => request;
	}
}
