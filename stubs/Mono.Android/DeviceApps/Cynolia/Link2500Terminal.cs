// Stand-in for the Link2500 card terminal the Cynolia SDK drives over Bluetooth (not served here): only what this project's payments ask of it.

using Android.Bluetooth;

namespace DeviceApps.Cynolia
{
	/// <summary>
	/// The terminal of a paired reader: it reads the card presented and approves each
	/// purchase for the amount sent, numbering its transactions (STAN); a purchase cancelled
	/// before it is answered ends unapproved (result 1, no response code).
	/// </summary>
	sealed class Link2500Terminal (BluetoothDevice reader)
	{
		static int stan;

		/// <summary>Completed when the purchase in progress is cancelled.</summary>
		TaskCompletionSource? cancelled;

		/// <summary>The card the customer presents: its truncated number and issuer.</summary>
		static readonly (string TruncatedPan, string IssuerName) presentedCard = ("492500******0004", "VISA");

		/// <summary>How long the terminal takes to read the card and have the purchase authorised.</summary>
		static readonly TimeSpan authorisation = TimeSpan.FromSeconds (1);

		public async Task<LocalModeEventArgs> PurchaseAsync (TransferAmountArgs args)
		{
			var cancel = cancelled = new TaskCompletionSource ();
			if (await Task.WhenAny (Task.Delay (authorisation), cancel.Task) == cancel.Task)
				return new LocalModeEventArgs (1, null, 0, null, null, null, reader.Address?.Replace (":", ""));
			return new LocalModeEventArgs (0, "00", args.Amount1, presentedCard.TruncatedPan, presentedCard.IssuerName, Interlocked.Increment (ref stan).ToString ("D6"), reader.Address?.Replace (":", ""));
		}

		public void CancelPurchase () => cancelled?.TrySetResult ();
	}
}
