// Stand-in for the Square Point of Sale SDK's Java side (com.squareup.sdk.pos, not served here), which 014's bindings call: only the members this project calls.

namespace DeviceApps.Square
{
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
			request.CustomerId = customerId;
			return this;
		}

		public ChargeRequestBuilder enforceBusinessLocation (string? locationId)
		{
			request.LocationId = locationId;
			return this;
		}

		/// <summary>The timeout in the unit given; the unit (java.util.concurrent.TimeUnit, no stand-in) reads as milliseconds.</summary>
		public ChargeRequestBuilder autoReturn (long timeout, object? unit)
		{
			request.AutoReturnMillis = timeout;
			return this;
		}

		public ChargeRequestBuilder restrictTendersTo (object? []? tenderTypes)
		{
			request.TenderTypes = tenderTypes?.OfType<TenderType> ().ToList ();
			return this;
		}

		public ChargeRequest build () => request;
	}
}
