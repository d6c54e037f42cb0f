/*
 * Encodes a search request as a quick-search flag (1 or 0), a record limit, a 16-bit sequence
 * number and five date bytes, which makes nine bytes in binary form. The ASCII and binary writers
 * emit the same fields in the same order and differ only in encoding.
 */
using System;
using System.IO;

namespace TaxiTabletUniversal.Core.Devices.Digitax
{
    public class LongBufferSearchRequestMessagePayload : BasicMessagePayload
    {
        public bool QuickSearch { get; private set; }
        public byte MaxRecords { get; private set; }
        public ushort RecordSequentialNumber { get; private set; }
        public DateTime DateTimeFrom { get; private set; }

        public LongBufferSearchRequestMessagePayload()
        {
        }

        public LongBufferSearchRequestMessagePayload(bool quickSearch, byte maxRecords, ushort recordSequentialNumber, DateTime dateTimeFrom)
        {
            QuickSearch = quickSearch;
            MaxRecords = maxRecords;
            RecordSequentialNumber = recordSequentialNumber;
            DateTimeFrom = dateTimeFrom;
        }

        public override void ToStreamASCII(Stream stream)
        {
            DigitaxASCIIByteConverter.Write1ByteValue(stream, (byte)(QuickSearch ? 1 : 0));
            DigitaxASCIIByteConverter.Write1ByteValue(stream, MaxRecords);
            DigitaxASCIIByteConverter.Write2ByteValue(stream, RecordSequentialNumber);
            // Seconds are not sent, so the search start has minute resolution; e.g. 5 Mar 2024
            // 14:07:45 goes as 5, 3, 24, 14, 7.
            DigitaxASCIIByteConverter.Write1ByteValue(stream, (byte)DateTimeFrom.Day);
            DigitaxASCIIByteConverter.Write1ByteValue(stream, (byte)DateTimeFrom.Month);
            // The year is sent as an offset from 2000 in one byte, e.g. 2024 goes out as 24, so
            // only years 2000 to 2255 fit.
            DigitaxASCIIByteConverter.Write1ByteValue(stream, (byte)(DateTimeFrom.Year - 2000));
            DigitaxASCIIByteConverter.Write1ByteValue(stream, (byte)DateTimeFrom.Hour);
            DigitaxASCIIByteConverter.Write1ByteValue(stream, (byte)DateTimeFrom.Minute);
        }

        public override void ToStreamBinary(Stream stream)
        {
            WriteLittleEndian(stream, (byte)(QuickSearch ? 1 : 0));
            WriteLittleEndian(stream, MaxRecords);
            WriteLittleEndian(stream, RecordSequentialNumber);
            WriteLittleEndian(stream, (byte)DateTimeFrom.Day);
            WriteLittleEndian(stream, (byte)DateTimeFrom.Month);
            WriteLittleEndian(stream, (byte)(DateTimeFrom.Year - 2000));
            WriteLittleEndian(stream, (byte)DateTimeFrom.Hour);
            WriteLittleEndian(stream, (byte)DateTimeFrom.Minute);
        }
    }
}
