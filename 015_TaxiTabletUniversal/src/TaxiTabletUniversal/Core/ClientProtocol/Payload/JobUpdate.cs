/*
 * Decodes a job-update payload: a big-endian ushort job index and a MoreFlags content field,
 * followed by an optional ulong job number and an optional soft-meter tariff block, each read only
 * when its flag bit is set. The ref overload lets a caller parse this payload from inside a larger
 * buffer and carry on after it.
 */
using System;
using SoftMeterTariff = TaxiTabletUniversal.Core.State.SoftMeterTariff;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload;
public class JobUpdate : BasePacket
{
    public ushort JobIndex { get; private set; }
    public ulong JobNumber { get; private set; }
    private ContentFlags _Flags;
    public SoftMeterTariff SoftMeterTariff { get; private set; }

    [Flags]
    public enum ContentFlags
    {
        Undefined = 0,
        JobNumberPresent = 1,
        SoftMeterSettingsPresent = 2,
    }

    public bool IsJobNumberPresent
    {
        get { return (_Flags & ContentFlags.JobNumberPresent) == ContentFlags.JobNumberPresent; }
        set { if (value) _Flags |= ContentFlags.JobNumberPresent; else _Flags &= ~ContentFlags.JobNumberPresent; }
    }

    public bool IsSoftMeterSettingsPresent
    {
        get { return (_Flags & ContentFlags.SoftMeterSettingsPresent) == ContentFlags.SoftMeterSettingsPresent; }
        set { if (value) _Flags |= ContentFlags.SoftMeterSettingsPresent; else _Flags &= ~ContentFlags.SoftMeterSettingsPresent; }
    }

    public JobUpdate()
    {
    }

    public void Parse(byte[] sourceBytes)
    {
        int byteIndex = 0;
        Parse(sourceBytes, ref byteIndex);
    }

    /// <summary>
    /// Fields whose flag is clear are not reset, so they keep their previous values.
    /// </summary>
    public void Parse(byte[] sourceBytes, ref int byteIndex)
    {
        ReadBigEndian(sourceBytes, ref byteIndex, out ushort jobIndex);
        JobIndex = jobIndex;

        MoreFlags moreFlags = new MoreFlags();
        moreFlags.Parse(sourceBytes, ref byteIndex);
        _Flags = (ContentFlags)moreFlags.ToUInt32();

        if (IsJobNumberPresent)
        {
            ReadBigEndian(sourceBytes, ref byteIndex, out ulong jobNumber);
            JobNumber = jobNumber;
        }

        if (IsSoftMeterSettingsPresent)
        {
            ReadBigEndian(sourceBytes, ref byteIndex, out ushort entireSoftMeterSettingsLength);
            int configStartByteIndex = byteIndex;

            this.SoftMeterTariff = new SoftMeterTariff();

            this.SoftMeterTariff.ParseStandardConfiguration(sourceBytes, ref byteIndex);

            // The block's ushort length covers both configurations, so the extended part gets
            // whatever the standard part left. With a length of 40 and 25 bytes consumed, the
            // extended part gets 15.
            int extendedConfigLength = configStartByteIndex + entireSoftMeterSettingsLength - byteIndex;
            this.SoftMeterTariff.ParseExtendedConfiguration(sourceBytes, ref byteIndex, extendedConfigLength, false);

            // Jumps to the declared end of the block however much the tariff parsers consumed, so
            // the next field is read from the right place.
            byteIndex = configStartByteIndex + entireSoftMeterSettingsLength;
        }
    }
}
