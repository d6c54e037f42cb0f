using System;
using System.IO;
using System.Runtime.Serialization;
using TaxiTabletUniversal.Core.ClientProtocol.Compression;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    [DataContract]
    public class TollInfo : ByteConverter
    {
        // toll name 

        [DataMember]
        public string Name { get; set; } = "";

        public TollInfo()
        {
        }

        // toll price
        [DataMember]
        public uint PriceCents { get; set; }


        public decimal Price 
        { 
            get
            {
                return Money.DecimalFromCents(PriceCents, AppState.CurrentCulture);
            }
        }

        /// <summary>
        /// Name and price are first built in a scratch stream so that their total length can be
        /// written ahead of them.
        /// </summary>
        public void ToStream(Stream stream)
        {

            using (var writeStream = new MemoryStream())
            {
                var nt = new NullTerminatedText(Name);
                nt.ToStream(writeStream);

                var mf = new MoreFlags16(PriceCents);
                mf.ToStream(writeStream);

                byte[] bytes = writeStream.ToArray();

                //write the total number of bytes to use
                WriteBigEndian(stream, (UInt16)bytes.Length);
                stream.Write(bytes, 0, bytes.Length);
            }
        }

        /// <summary>
        /// Parse expects a 2-byte total length prefix.
        /// </summary>
        public void Parse(byte[] sourceBytes, ref int byteIndex)
        {
            // Captured before the length prefix is read, so the jump below is measured from the
            // prefix itself.
            var expectedIndex = byteIndex;

            ReadBigEndian(sourceBytes, ref byteIndex, out UInt16 totalLength);
            NullTerminatedText name = new NullTerminatedText();
            name.Parse(sourceBytes, ref byteIndex);
            Name = name.Text;

            MoreFlags16 price_cents = new MoreFlags16();
            price_cents.Parse(sourceBytes, ref byteIndex);
            PriceCents = price_cents.ToUInt32();

            // The jump is measured from the start of the prefix and adds the 2 prefix bytes.
            // For example, with byteIndex 10 and a totalLength of 5,
            // the next field starts at 17.
            byteIndex = expectedIndex + sizeof(UInt16) + totalLength;

        }


    }
}
