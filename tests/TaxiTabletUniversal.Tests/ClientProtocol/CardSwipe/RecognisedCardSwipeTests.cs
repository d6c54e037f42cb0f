/*
 * Checks that when a card swipe matches a recogniser loaded from XML, the swipe's RulesXml holds
 * the recogniser's type and rules plus the value of each field marked Returned.
 */
using System.Xml.Linq;
using TaxiTabletUniversal.Core.ClientProtocol.CardSwipe;

namespace TaxiTabletUniversal.Tests.ClientProtocol.CardSwipe;

public class RecognisedCardSwipeTests
{
    [Fact]
    public void Matched_swipe_keeps_the_recognisers_rules_with_its_returned_fields_added()
    {
        var manager = new CardSwipeRecognitionManager("Android");
        manager.LoadFrom("""<CardSwipeRecognitionManager><CardSwipeRecogniser type="Account" title="Account card"><R><V n="pan"/></R></CardSwipeRecogniser></CardSwipeRecognitionManager>""");
        var swipe = new RecognisedCardSwipe(new CardSwipeRecord());
        var pan = swipe.Add("pan", 0, 0, 0, 4);
        pan.Value = "4321";
        pan.Returned = true;

        Assert.True(manager.Match(swipe, null));

        // The type appears as attribute t, the recogniser's V element is kept, and the returned
        // value sits in a nested F element.
        var rules = XElement.Parse(swipe.RulesXml);
        Assert.Equal("Account", (string?)rules.Attribute("t"));
        Assert.Equal("pan", (string?)rules.Element("V")?.Attribute("n"));
        Assert.Equal("4321", rules.Element("F")?.Element("F")?.Value);
    }
}
