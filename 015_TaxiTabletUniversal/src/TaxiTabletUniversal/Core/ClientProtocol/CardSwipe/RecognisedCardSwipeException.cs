using System;

using TaxiTabletUniversal.Core.ClientProtocol.Payload;

namespace TaxiTabletUniversal.Core.ClientProtocol.CardSwipe
{
	/// <summary>
	/// A failed validation of a card swipe.
	/// </summary>
	public class RecognisedCardSwipeException : Exception
	{
		/// <summary>
		/// Carries only a message describing why validation failed.
		/// </summary>
		public RecognisedCardSwipeException(string message) : base(message)
		{
		}
	}
}
