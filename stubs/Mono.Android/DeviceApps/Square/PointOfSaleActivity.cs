// Stand-in for the Square Point of Sale app on the device (not served here): a plain app that lets the project's charge run.

using Android.App;
using Android.Content;

namespace DeviceApps.Square
{
	/// <summary>
	/// The Point of Sale app's charge screen, started for a result by a charge intent. Once it is
	/// in front the card is taken and the charge approved: it answers OK with a client and a server
	/// transaction id of its own and the request's metadata, and returns to the app that asked.
	/// </summary>
	[IntentFilter (new [] { PosClient.ActionCharge })]
	sealed class PointOfSaleActivity : Activity
	{
		protected override void OnResume ()
		{
			base.OnResume ();
			_ = Task.Run (() => {
				var answer = new Intent ()
					.PutExtra (PosClient.ResultClientTransactionId, Guid.NewGuid ().ToString ("N").Substring (0, 16).ToUpperInvariant ())
					.PutExtra (PosClient.ResultServerTransactionId, Guid.NewGuid ().ToString ("N").Substring (0, 24))
					.PutExtra (PosClient.ExtraRequestMetadata, Intent?.GetStringExtra (PosClient.ExtraRequestMetadata));
				SetResult (Result.Ok, answer);
				Finish ();
			});
		}
	}
}
