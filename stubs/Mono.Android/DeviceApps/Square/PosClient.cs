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
		internal const string ActionCharge = "DeviceApps.Square.CHARGE";
		internal const string ExtraTotalAmount = "amount";
		internal const string ExtraCurrencyCode = "currency";
		internal const string ExtraNote = "note";
		internal const string ExtraRequestMetadata = "metadata";
		internal const string ResultClientTransactionId = "client_transaction_id";
		internal const string ResultServerTransactionId = "server_transaction_id";
		internal const string ResultErrorCode = "error_code";
		internal const string ResultErrorDescription = "error_description";

		readonly Context context;

		public PosClient (Context context)
		{
			this.context = context;
		}

		public bool isPointOfSaleInstalled () => true;

		public Intent createChargeIntent (ChargeRequest request)
		{
			return new Intent (ActionCharge) { Package = "com.squareup" }
				.PutExtra (ExtraTotalAmount, request.Amount)
				.PutExtra (ExtraCurrencyCode, request.Currency.ToString ())
				.PutExtra (ExtraNote, request.Note)
				.PutExtra (ExtraRequestMetadata, request.Metadata);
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
