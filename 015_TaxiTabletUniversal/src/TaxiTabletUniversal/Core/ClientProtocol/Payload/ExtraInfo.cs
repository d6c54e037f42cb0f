/*
 * Serializes one named extra with a price in cents as a length-prefixed record: a 16-bit length,
 * then the null-terminated name and the price packed by MoreFlags16.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using TaxiTabletUniversal.Core;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    [DataContract]
    public class ExtraInfo : ByteConverter
    {
        [DataMember]
        public String Name { get; set; } = "";

        public ExtraInfo() { }

        [DataMember]
        public UInt32 PriceCents { get; set; }

        public decimal Price
        {
            get { return Money.DecimalFromCents(PriceCents, AppState.CurrentCulture); }
        }

        public void ToStream(Stream stream)
        {
            // The record is built in a separate buffer first because its length has to be written
            // before it; content longer than 65535 bytes cannot be represented by the (UInt16)
            // prefix.
            using (MemoryStream contents = new MemoryStream())
            {
                NullTerminatedText text = new NullTerminatedText(Name);
                text.ToStream(contents);

                MoreFlags16 price = new MoreFlags16(PriceCents);
                price.ToStream(contents);

                var data = contents.ToArray();
                WriteBigEndian(stream, (UInt16)data.Length);
                stream.Write(data, 0, data.Length);
            }
        }

        /// <summary>
        /// Parse the byte data while keeping track of the current character index.
        /// </summary>
        public void Parse(Byte[] sourceBytes, ref int byteIndex)
        {
            int startIndex = byteIndex;

            UInt16 length;
            ReadBigEndian(sourceBytes, ref byteIndex, out length);

            NullTerminatedText text = new NullTerminatedText();
            text.Parse(sourceBytes, ref byteIndex);
            Name = text.Text;

            MoreFlags16 price = new MoreFlags16();
            price.Parse(sourceBytes, ref byteIndex);
            PriceCents = price.ToUInt32();

            // Jumps to the end given by the prefix rather than to where parsing stopped, so any
            // bytes after the price are skipped and the next record still starts at the right
            // offset.
            byteIndex = startIndex + sizeof(UInt16) + length;
        }
    }
}
