namespace TaxiTabletUniversal.Core.ClientProtocol.CardSwipe
{
    /// <summary>
    /// A matcher grades a recognised card swipe. When Required is true, grading by this matcher is
    /// mandatory.
    /// </summary>
    public interface IMatcher
    {
        /// <summary>
        /// Return true if the matcher indicates the card swipe has a match.
        /// </summary>
        /// <param name="recognisedCardSwipe">The card swipe to be matched.</param>
        /// <param name="gmr">The grade match result to be updated with the grades.</param>
        /// <returns></returns>
        bool GradeMatch(RecognisedCardSwipe recognisedCardSwipe, GradeMatchResult gmr);

        /// <summary>
        /// Is grading performed using this matcher mandatory.
        /// </summary>
        bool Required { get; }
    }
}
