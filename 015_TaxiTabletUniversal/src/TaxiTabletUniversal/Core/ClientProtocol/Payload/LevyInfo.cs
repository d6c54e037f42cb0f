/*
 * Carries a named levy and its price in cents, serialisable through the DataContract attributes.
 * On the wire it is a null-terminated name followed by the price as a MoreFlags16 value, and Parse
 * reads them back in the same order.
 */
using System.IO;
using System.Runtime.Serialization;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload;

[DataContract]
public class LevyInfo : ByteConverter
{
    [DataMember]
    public string Name { get; set; } = "";

    public LevyInfo()
    {

    }

    [DataMember]
    public uint PriceCents { get; set; }

    /// <summary>
    /// Converted from cents using the current app culture; it has no DataMember, so it is not
    /// serialised.
    /// </summary>
    public decimal Price => Money.DecimalFromCents(PriceCents, AppState.CurrentCulture);

    public void ToStream(Stream stream)
    {
        NullTerminatedText text = new NullTerminatedText(Name);
        text.ToStream(stream);

        MoreFlags16 price = new MoreFlags16(PriceCents);
        price.ToStream(stream);
    }

    public void Parse(byte[] sourceBytes, ref int byteIndex)
    {
        NullTerminatedText text = new NullTerminatedText();
        text.Parse(sourceBytes, ref byteIndex);
        Name = text.Text;

        MoreFlags16 price = new MoreFlags16();
        price.Parse(sourceBytes, ref byteIndex);
        PriceCents = price.ToUInt32();
    }
}
