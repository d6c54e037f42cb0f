/*
 * Reads single TollTrigger records from a byte buffer, using each record's own two-byte size to
 * bound the read. A longer record fills the optional fields, while a short older record keeps
 * their defaults. In both cases the ref index ends just after the record.
 */
using TaxiTabletUniversal.Core.ClientProtocol.Tolls;

namespace TaxiTabletUniversal.Tests.ClientProtocol.Tolls;

public class TollTriggerTests
{
    [Fact]
    public void TriggerIsKeyedByItsGantryPairAndReadsOptionalTail()
    {
        // size 16: id 7, gantries 3 -> 9, 450 cents, max 2, flags return-to-boundary, 12 km at 80 c/km, then the next record
        byte[] data = [0, 16, 0, 7, 0, 3, 0, 9, 0x01, 0xC2, 2, 0x04, 0, 12, 0, 80, 0, 0, 0xFF];
        int index = 0;

        // Setting NumActivations to the maximum of 2 is enough to count as breached.
        var trigger = new TollTrigger(data, ref index) { NumActivations = 2 };

        Assert.Equal(((ushort)3, (ushort)9), trigger.Triggers);
        Assert.Equal(450, trigger.DefaultPriceCents);
        Assert.True(trigger.IsReturnToBoundary);
        Assert.False(trigger.IsDistanceCompensation);
        Assert.Equal((12, 80), (trigger.DistanceReturnToBoundaryKm, trigger.ReturnToBoundaryPriceCentsPerKm));
        Assert.True(trigger.IsMaxActivationsBreached);
        // 18 is the two size bytes plus the 16 the size gives, so the 0xFF of the next record is
        // left unread.
        Assert.Equal(18, index);
    }

    [Fact]
    public void ShortOlderRecordKeepsDefaults()
    {
        byte[] data = [0, 8, 0, 1, 0, 0, 0, 5, 0, 100];
        int index = 0;
        var trigger = new TollTrigger(data, ref index);
        Assert.Equal(((ushort)0, (ushort)5), trigger.Triggers);
        // The size 8 ends the record at the price 100, so the maximum stays 0; with no
        // activations, 0 is not reported as breached.
        Assert.Equal((byte)0, trigger.MaxActivations);
        Assert.False(trigger.IsMaxActivationsBreached);
        // 10 is the two size bytes plus the size of 8.
        Assert.Equal(10, index);
    }
}
