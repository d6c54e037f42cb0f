/*
 * Encodes and decodes a job-reject payload in this order: a big-endian 16-bit index, the distance
 * in 50-metre units over two bytes, a MoreFlags field holding the automatic-reject bit, and a
 * one-byte distance calculation method. ToByte always writes all four parts, while Parse reads the
 * last two only when bytes remain.
 */
#nullable disable
using System;
using System.IO;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload;
public class JobReject : BasePacket
{
    public int IndexNumber { get; set; }
    public int DistanceFromJobMeters { get; set; }
    public byte DistanceCalculationMethod { get; set; }

    [Flags]
    public enum FieldsPresent : uint
    {
        IsAutomaticReject = 1,
    }

    /// <summary>
    /// Holds the bits sent in the MoreFlags field; only IsAutomaticReject reads or changes it here.
    /// </summary>
    private FieldsPresent _FieldsPresent = 0;

    public bool IsAutomaticReject
    {
        get { return (_FieldsPresent & FieldsPresent.IsAutomaticReject) == FieldsPresent.IsAutomaticReject; }
        set { if (value) _FieldsPresent |= FieldsPresent.IsAutomaticReject; else _FieldsPresent &= ~FieldsPresent.IsAutomaticReject; }
    }

    public byte[] ToByte()
    {
        using (MemoryStream ms = new MemoryStream())
        {
            ms.WriteByte((byte)(IndexNumber >> 8));
            ms.WriteByte((byte)IndexNumber);
            // Integer division truncates and only the low 16 bits are sent, so 1234 m goes out as
            // 24 units and parses back as 1200 m.
            int distanceIn50s = DistanceFromJobMeters / 50;
            ms.WriteByte((byte)(distanceIn50s >> 8));
            ms.WriteByte((byte)distanceIn50s);

            MoreFlags moreFlags = new MoreFlags((uint)_FieldsPresent);
            moreFlags.ToStream(ms);
            ms.WriteByte(DistanceCalculationMethod);

            return ms.ToArray();
        }
    }

    public void Parse(byte[] sourceBytes)
    {
        int byteIndex = 0;

        IndexNumber = sourceBytes[byteIndex++] << 8;
        IndexNumber |= sourceBytes[byteIndex++];

        DistanceFromJobMeters = sourceBytes[byteIndex++] << 8;
        DistanceFromJobMeters |= sourceBytes[byteIndex++];
        DistanceFromJobMeters *= 50;

        // When the array holds only the four fixed bytes, the flags and method keep whatever
        // values they had before Parse.
        if (byteIndex < sourceBytes.Length)
        {
            MoreFlags moreFlags = new MoreFlags();
            moreFlags.Parse(sourceBytes, ref byteIndex);
            _FieldsPresent = (FieldsPresent)moreFlags.ToUInt32();

            if (byteIndex < sourceBytes.Length)
            {
                DistanceCalculationMethod = sourceBytes[byteIndex++];
            }
        }
    }
}
