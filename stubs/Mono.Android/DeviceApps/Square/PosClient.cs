// Stand-in for the Square Point of Sale SDK's Java side (com.squareup.sdk.pos, not served here), which 014's bindings call: only the members this project calls.

using Android.Content;

namespace DeviceApps.Square
{
	/// <summary>
	/// The client an app is given: a charge request becomes an intent to the Point of Sale app
	/// (PointOfSaleActivity, installed on this device), and the app's answer is read back.
	/// </summary>
	sealed class PosClient
	{
		internal const string ActionCharge = "com.squareup.pos.action.CHARGE";
		internal const string ExtraClientId = "com.squareup.pos.CLIENT_ID";
		internal const string ExtraTotalAmount = "com.squareup.pos.TOTAL_AMOUNT";
		internal const string ExtraCurrencyCode = "com.squareup.pos.CURRENCY_CODE";
		internal const string ExtraNote = "com.squareup.pos.NOTE";
		internal const string ExtraRequestMetadata = "com.squareup.pos.REQUEST_METADATA";
		internal const string ExtraCustomerId = "com.squareup.pos.CUSTOMER_ID";
		internal const string ExtraLocationId = "com.squareup.pos.LOCATION_ID";
		internal const string ExtraAutoReturnTimeoutMs = "com.squareup.pos.AUTO_RETURN_TIMEOUT_MS";
		internal const string ResultClientTransactionId = "com.squareup.pos.CLIENT_TRANSACTION_ID";
		internal const string ResultServerTransactionId = "com.squareup.pos.SERVER_TRANSACTION_ID";
		internal const string ResultErrorCode = "com.squareup.pos.ERROR_CODE";
		internal const string ResultErrorDescription = "com.squareup.pos.ERROR_DESCRIPTION";

		readonly Context context;
		readonly string clientId;

		public PosClient (Context context, string clientId)
		{
			this.context = context;
			this.clientId = clientId;
		}

		public bool isPointOfSaleInstalled () => true;

		public Intent createChargeIntent (ChargeRequest request)
		{
			return new Intent (ActionCharge) { Package = "com.squareup" }
				.PutExtra (ExtraClientId, clientId)
				.PutExtra (ExtraTotalAmount, request.Amount)
				.PutExtra (ExtraCurrencyCode, request.Currency.ToString ())
				.PutExtra (ExtraNote, request.Note)
				.PutExtra (ExtraRequestMetadata, request.Metadata)
				.PutExtra (ExtraCustomerId, request.CustomerId)
				.PutExtra (ExtraLocationId, request.LocationId)
				.PutExtra (ExtraAutoReturnTimeoutMs, request.AutoReturnMillis);
		}

		public ChargeSuccess parseChargeSuccess (Intent data)
		{
			return new ChargeSuccess (data.GetStringExtra (ResultClientTransactionId), data.GetStringExtra (ResultServerTransactionId), data.GetStringExtra (ExtraRequestMetadata));
		}

		public ChargeError parseChargeError (Intent data)
		{
			return new ChargeError (ErrorCode.Named (data.GetStringExtra (ResultErrorCode)), data.GetStringExtra (ResultErrorDescription), data.GetStringExtra (ExtraRequestMetadata));
		}

		public void openPointOfSalePlayStoreListing ()
		{
			context.StartActivity (new Intent (Intent.ActionView, Android.Net.Uri.Parse ("market://details?id=com.squareup")));
		}
	}
}
