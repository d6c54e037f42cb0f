using System.Collections.Generic;
using TaxiTabletUniversal.Core.Logging;

namespace TaxiTabletUniversal.Core.ClientProtocol.CardSwipe
{
	/// <summary>
	/// A match result detailing the 'grade' or score that this card swipe provides, higher being better.
	/// This is used to find the best card swipe match for multiple tracks in terms of matching taxi generated setups - and involves ensuring all required matches are fulfilled.
	/// </summary>
	public class GradeMatchResult
	{
		/// <summary>
		/// Higher is better; the manager sorts descending by this value and applies the top result.
		/// </summary>
		public int Grade;
		public List<MethodInvoker<RecognisedCardSwipe>> ApplyFuncs;
		public CardSwipeRecogniser CardSwipeRecogniser;
	}
}
