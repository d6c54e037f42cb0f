/*
 * Builds a toll pricing file by hand and checks how TollPricingFile prices a gantry pair against
 * its road's cap. The file object keeps a running total across UpdateTollPrice calls, and each
 * later price is limited by what the road has already charged. The tests run in the AppState
 * collection.
 */
using System.Text;
using TaxiTabletUniversal.Core.ClientProtocol.Tolls;

namespace TaxiTabletUniversal.Tests.ClientProtocol.Tolls;

[Collection("AppState")]
public class TollPricingTests
{
    /// <summary>
    /// The big-endian length counts only the body, not the two length bytes in front of it.
    /// </summary>
    static byte[] Record(params byte[][] fields)
    {
        var body = fields.SelectMany(f => f).ToArray();
        return [(byte)(body.Length >> 8), (byte)body.Length, .. body];
    }

    /// <summary>
    /// UTF-8 text followed by a 0 terminator; an empty string is the terminator alone.
    /// </summary>
    static byte[] Text(string s) => [.. Encoding.UTF8.GetBytes(s), 0];
    /// <summary>
    /// Writes the value as a big-endian 16-bit number, high byte first.
    /// </summary>
    static byte[] U16(int v) => [(byte)(v >> 8), (byte)v];

    // Version 7 "Metro": road 1 capped at 10.00; on-ramp 3 and off-ramp 9 on it; trigger 3 -> 9 at 4.50 plus 5% of the fare.
    static readonly byte[] File =
    [
        0, 0, 0, 7, .. Text("Metro"), .. U16(1), .. U16(2), .. U16(1), .. U16(0), .. U16(0),
        .. Record(Text("M1"), U16(1), U16(0), U16(1000), [0]),
        .. Record(Text("On"), Text(""), U16(3), U16(1), new byte[32], [0x02, 50]),
        .. Record(Text("Off"), Text(""), U16(9), U16(1), new byte[32], [0x04, 50]),
        .. Record(U16(20), U16(3), U16(9), U16(450), [0, 0], [0, 0, 0x13, 0x88]),
    ];

    [Fact]
    public void Gantry_pair_is_priced_from_its_trigger_and_capped_by_its_road()
    {
        var tolls = new TollPricingFile(File);
        var offRamp = tolls.TollGantries.Single(g => g.ID == 9);
        var trigger = tolls.AllTollTriggers.Single(t => t.Triggers == (3, 9));

        Assert.Equal((7u, "Metro"), (tolls.VersionNumber, tolls.Name));
        Assert.True(tolls.TollGantries.Single(g => g.ID == 3).IsOnRamp && offRamp.IsOffRamp);
        // First call: 450 plus 5% of the 2000 fare (100) gives 550.
        Assert.Equal(550, tolls.UpdateTollPrice(tolls.TollRoads[1], offRamp, trigger, DateTime.Now, 2000));
        // Second call: the same 550 would go past the road's 1000 cap, so only the 450 left under
        // the cap is charged, and the total becomes exactly 1000.
        Assert.Equal(450, tolls.UpdateTollPrice(tolls.TollRoads[1], offRamp, trigger, DateTime.Now, 2000));
        Assert.Equal(1000u, tolls.TotalPriceCents);
    }

    [Fact]
    public void Schedule_that_lowers_a_road_cap_below_what_was_already_charged_adds_nothing_more()
    {
        // The same road and ramps, the off-ramp a time guard; an hour after the first toll the road's cap drops to 3.00.
        byte[] file =
        [
            0, 0, 0, 8, .. Text("Metro"), .. U16(1), .. U16(2), .. U16(1), .. U16(1), .. U16(1),
            .. Record(Text("M1"), U16(1), U16(0), U16(1000), [0]),
            .. Record(Text("On"), Text(""), U16(3), U16(1), new byte[32], [0x02, 50]),
            .. Record(Text("Off"), Text(""), U16(9), U16(1), new byte[32], [0x14, 50]),
            .. Record(U16(20), U16(3), U16(9), U16(450), [0, 0], [0, 0, 0x13, 0x88]),
            .. Record(Text("Late"), U16(5), [1], [0, 0, 0, 4], U16(0x0100), U16(0)),
            .. Record(U16(1), U16(5), U16(1), U16(300)),
        ];
        var tolls = new TollPricingFile(file);
        var offRamp = tolls.TollGantries.Single(g => g.ID == 9);
        var trigger = tolls.AllTollTriggers.Single(t => t.Triggers == (3, 9));
        var start = DateTime.Now;

        // At the start time the earlier cap of 1000 still applies, so the price is 550 as in the
        // first test.
        Assert.Equal(550, tolls.UpdateTollPrice(tolls.TollRoads[1], offRamp, trigger, start, 2000));
        // Two hours on, the lower cap of 300 applies; with 550 already charged there is no room
        // left, so the call adds 0 and the total stays 550.
        Assert.Equal(0, tolls.UpdateTollPrice(tolls.TollRoads[1], offRamp, trigger, start.AddHours(2), 2000));
        Assert.Equal(550u, tolls.TotalPriceCents);
    }
}
