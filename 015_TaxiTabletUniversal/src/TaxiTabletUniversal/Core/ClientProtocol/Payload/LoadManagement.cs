/*
 * Encodes and decodes a load-management payload whose leading MoreFlags field says which optional
 * sections follow: bit 0 a count-prefixed list of per-channel load entries, and bit 1 a block of
 * vehicle reporting control flags. ToByte and Parse handle the sections in that same order. The
 * nested LMVehicleReportFlags packs two 2-bit interval settings and seven boolean switches into
 * one uint using the static bit helpers here. ChannelLoad packs an inactive bit and a load level
 * next to a channel number.
 */
using System.Collections.Generic;
using System.IO;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload;
public class LoadManagement : BasePacket
{
    /// <summary>
    /// Bits of _flags; each one decides whether its section is written by ToByte and expected by
    /// Parse.
    /// </summary>
    private const uint FLAGS_CHANNELLOADS_PRESENT = 0x01;
    private const uint FLAGS_REPORTCONTROLFLAGS_PRESENT = 0x02;

    private uint _flags = 0;
    /// <summary>
    /// Tests one bit, so GetFlag(5, 0x20) is true.
    /// </summary>
    private static bool GetFlag(int index, uint flags)
    {
        return ((flags >> index) & 0x01) == 0x01;
    }
    /// <summary>
    /// Returns a copy of flags with the bit at index set or cleared; the caller must store the
    /// result.
    /// </summary>
    private static uint SetFlag(int index, uint flags, bool value)
    {
        uint mask = (uint)(0x01 << index);
        if (value)
            return flags | mask;
        else
            return flags & ~mask;
    }
    /// <summary>
    /// Extracts a field of count bits starting at startIndex, with the loop building a mask of
    /// count ones. For example, GetFlags(2, 2, 0x0D) shifts right by 2, masks with 0b11 and returns
    /// 3.
    /// </summary>
    private static uint GetFlags(int startIndex, int count, uint flags)
    {
        uint mask = 0;
        for (int read = 0; read < count; read++)
            mask = (mask << 1) | 0x01;

        return ((flags >> startIndex) & mask);
    }
    /// <summary>
    /// Clears the field's bits and ORs in value. The value is shifted without masking, so it must
    /// fit in count bits or it spills into the bits above.
    /// </summary>
    private static uint SetFlags(int startIndex, int count, uint flags, uint value)
    {
        uint mask = 0;
        for (int read = 0; read < count; read++)
            mask = (mask << 1) | 0x01;

        mask = mask << startIndex;
        return (flags & ~mask) | (value << startIndex);
    }

    /// <summary>
    /// Wraps the raw report-control uint; each property reads or rewrites only its own bits and
    /// leaves the others intact.
    /// </summary>
    public class LMVehicleReportFlags
    {
        //: 0 - 1 base status report interval
        //: 2 - 3 base retry interval
        //: 4 - 10 control flags

        private uint _reportControlFlags;

        /// <summary>
        /// A two-bit value stored in bits 0 and 1, so all four members fit.
        /// </summary>
        public enum StatusReportIntervalType
        {
            Normal = 0,
            Slow = 1,
            VerySlow = 2,
            DoNotSend = 3
        }

        public enum BaseRetryIntervalType
        {
            Normal = 0,
            Slow = 1,
            VerySlow = 2,
            ExtremelySlow = 3
        }

        /// <summary>
        /// Starts with every bit zero, which means Normal intervals and every switch off.
        /// </summary>
        public LMVehicleReportFlags()
            : this(0)
        {
            
        }

        public LMVehicleReportFlags(uint flags)
        {
            _reportControlFlags = flags;
        }

        public StatusReportIntervalType StatusReportInterval
        {
            get { return (StatusReportIntervalType)LoadManagement.GetFlags(0, 2, _reportControlFlags); }
            set { _reportControlFlags = LoadManagement.SetFlags(0, 2, _reportControlFlags, (uint)value); }
        }

        public BaseRetryIntervalType BaseRetryInterval
        {
            get { return (BaseRetryIntervalType)LoadManagement.GetFlags(2, 2, _reportControlFlags); }
            set { _reportControlFlags = LoadManagement.SetFlags(2, 2, _reportControlFlags, (uint)value); }
        }

        /// <summary>
        /// Each member's value is the bit position of its switch inside the report-control uint,
        /// used directly as the index for GetFlag and SetFlag.
        /// </summary>
        private enum VehicleReportingFlags
        {
            DoNotSendAuxillaryReports = 4,
            DoNotSendStreetHailEvents = 5,
            DisableAutoPlottingAfterMeterOff = 6,
            DisableAutoCover = 7,
            DisableGPSRingResponse = 8,
            DeleteNonJobPersistedMessages = 9,
            DeleteAllPersistedMessages = 10
        }

        public bool DoNotSendAuxillaryReports
        {
            get { return LoadManagement.GetFlag((int)VehicleReportingFlags.DoNotSendAuxillaryReports, _reportControlFlags); }
            set { _reportControlFlags = LoadManagement.SetFlag((int)VehicleReportingFlags.DoNotSendAuxillaryReports, _reportControlFlags, value); }
        }

        public bool DoNotSendStreetHailEvents
        {
            get { return LoadManagement.GetFlag((int)VehicleReportingFlags.DoNotSendStreetHailEvents, _reportControlFlags); }
            set { _reportControlFlags = LoadManagement.SetFlag((int)VehicleReportingFlags.DoNotSendStreetHailEvents, _reportControlFlags, value); }
        }

        public bool DisableAutoPlottingAfterMeterOff
        {
            get { return LoadManagement.GetFlag((int)VehicleReportingFlags.DisableAutoPlottingAfterMeterOff, _reportControlFlags); }
            set { _reportControlFlags = LoadManagement.SetFlag((int)VehicleReportingFlags.DisableAutoPlottingAfterMeterOff, _reportControlFlags, value); }
        }

        public bool DisableAutoCover
        {
            get { return LoadManagement.GetFlag((int)VehicleReportingFlags.DisableAutoCover, _reportControlFlags); }
            set { _reportControlFlags = LoadManagement.SetFlag((int)VehicleReportingFlags.DisableAutoCover, _reportControlFlags, value); }
        }

        public bool DisableGPSRingResponse
        {
            get { return LoadManagement.GetFlag((int)VehicleReportingFlags.DisableGPSRingResponse, _reportControlFlags); }
            set { _reportControlFlags = LoadManagement.SetFlag((int)VehicleReportingFlags.DisableGPSRingResponse, _reportControlFlags, value); }
        }

        public bool DeleteNonJobPersistedMessages
        {
            get { return LoadManagement.GetFlag((int)VehicleReportingFlags.DeleteNonJobPersistedMessages, _reportControlFlags); }
            set { _reportControlFlags = LoadManagement.SetFlag((int)VehicleReportingFlags.DeleteNonJobPersistedMessages, _reportControlFlags, value); }
        }

        public bool DeleteAllPersistedMessages
        {
            get { return LoadManagement.GetFlag((int)VehicleReportingFlags.DeleteAllPersistedMessages, _reportControlFlags); }
            set { _reportControlFlags = LoadManagement.SetFlag((int)VehicleReportingFlags.DeleteAllPersistedMessages, _reportControlFlags, value); }
        }

        public void ToStream(Stream stream)
        {
            MoreFlags reportControlFlags = new MoreFlags(_reportControlFlags);
            reportControlFlags.ToStream(stream);
        }

        /// <summary>
        /// Replaces the whole value, so every interval and switch comes from the buffer.
        /// </summary>
        public void Parse(byte[] data, ref int byteIndex)
        {
            MoreFlags reportControlFlags = new MoreFlags();
            reportControlFlags.Parse(data, ref byteIndex);
            _reportControlFlags = reportControlFlags.ToUInt32();
        }

        /// <summary>
        /// Gives raw access to the packed bits, bypassing the typed properties.
        /// </summary>
        public uint ReportControlFlags
        {
            get { return _reportControlFlags; }
            set { _reportControlFlags = value; }
        }

        public override string ToString()
        {
            return "Flags : " + _reportControlFlags.ToString();
        }
    }

    /// <summary>
    /// The property has no setter, so callers add entries to this same list before ToByte, and
    /// Parse clears and refills it.
    /// </summary>
    List<ChannelLoad> _channels = new();
    public List<ChannelLoad> ChannelLoads { get { return _channels; } }

    /// <summary>
    /// Never null, because the VehicleReportFlags setter swaps null for a default instance; ToByte
    /// and Parse use it without checks.
    /// </summary>
    LMVehicleReportFlags _vehicleReportFlags = new();

    public bool IncludeChannelList
    {
        get { return ((_flags & FLAGS_CHANNELLOADS_PRESENT) == FLAGS_CHANNELLOADS_PRESENT); }
        set
        {
            if (value)
                _flags |= FLAGS_CHANNELLOADS_PRESENT;
            else
                _flags &= ~FLAGS_CHANNELLOADS_PRESENT;
        }
    }

    public bool IncludeReportControlFlags
    {
        get { return ((_flags & FLAGS_REPORTCONTROLFLAGS_PRESENT) == FLAGS_REPORTCONTROLFLAGS_PRESENT); }
        set
        {
            if (value)
                _flags |= FLAGS_REPORTCONTROLFLAGS_PRESENT;
            else
                _flags &= ~FLAGS_REPORTCONTROLFLAGS_PRESENT;
        }
    }

    public LMVehicleReportFlags VehicleReportFlags
    {
        get
        {
            return _vehicleReportFlags;
        }
        set
        {
            if (value == null)
                _vehicleReportFlags = new LMVehicleReportFlags();
            else
                _vehicleReportFlags = value;
        }
    }

    public LoadManagement()
    {
    }

    public byte[] ToByte()
    {
        using (MemoryStream ms = new MemoryStream())
        {
            // The presence bits go first so a reader knows which sections follow.
            new MoreFlags(_flags).ToStream(ms);

            if (IncludeChannelList)
            {
                // The count must fit in one byte, so at most 255 channels are counted and sent;
                // entries beyond index 254 are dropped.
                ms.WriteByte((ChannelLoads.Count > 0xFF) ? (byte)0xFF : (byte)ChannelLoads.Count);
                for (int index = 0; index < ((ChannelLoads.Count > 0xFF) ? (byte)0xFF : (byte)ChannelLoads.Count); index++)
                {
                    ChannelLoads[index].ToStream(ms);
                }
            }

            if (IncludeReportControlFlags)
            {
                _vehicleReportFlags.ToStream(ms);
            }

            return ms.ToArray();
        }
    }

    public void Parse(byte[] SourceBytes)
    {
        int byteIndex = 0;

        // Cleared before reading so a packet without a channel list leaves the list empty.
        ChannelLoads.Clear();

        MoreFlags moreFlags = new MoreFlags();
        moreFlags.Parse(SourceBytes, ref byteIndex);
        _flags = moreFlags.ToUInt32();

        if (IncludeChannelList)
        {
            // The first byte is the channel count; each entry then consumes its own channel byte
            // and flags.
            for (int count = SourceBytes[byteIndex++]; count > 0; count--)
            {
                ChannelLoad channelLoad = new ChannelLoad();
                channelLoad.Parse(SourceBytes, ref byteIndex);
                ChannelLoads.Add(channelLoad);
            }
        }

        if (IncludeReportControlFlags)
        {
            // Parsed into the existing instance; when the bit is clear, the earlier report flags
            // stay as they were.
            _vehicleReportFlags.Parse(SourceBytes, ref byteIndex);
        }
    }

    /// <summary>
    /// One channel's entry: a channel-number byte, then a MoreFlags value in which bit 0 marks the
    /// channel inactive and bits 1–2 hold the load level.
    /// </summary>
    public class ChannelLoad
    {
        private const uint CHANNEL_INACTIVE = 0x01;
        private const uint CHANNEL_LOADSTATE_MASK = 0x06;

        // Constants
        public enum LoadIndicatorType : byte
        {
            /// <summary>
            /// The values are already shifted into bits 1–2, so they are ORed into the flags
            /// without a shift.
            /// </summary>
            Nominal = 0x00,
            Busy = 0x02,
            VeryBusy = 0x04,
            ExtremeLoad = 0x06
        }

        // Instance variables
        private byte _channelNumber;
        private uint _flags;

        public ChannelLoad()
        {
        }

        public ChannelLoad(byte channelNumber, uint flags)
        {
            _channelNumber = channelNumber;
            _flags = flags;
        }

        /// <summary>
        /// Sets bits through the properties, so the load level is masked into bits 1–2 on top of
        /// the inactive bit.
        /// </summary>
        public ChannelLoad(byte channelNumber, bool inactive, LoadIndicatorType loadIndicator)
        {
            _channelNumber = channelNumber;
            Inactive = inactive;
            LoadIndicator = loadIndicator;
        }

        public byte ChannelNumber
        {
            get { return _channelNumber; }
            set { _channelNumber = value; }
        }

        public bool Inactive
        {
            get { return ((_flags & CHANNEL_INACTIVE) == CHANNEL_INACTIVE); }
            set
            {
                if (value)
                    _flags |= CHANNEL_INACTIVE;
                else
                    _flags &= ~CHANNEL_INACTIVE;
            }
        }

        public LoadIndicatorType LoadIndicator
        {
            // Masks with 0x06 so the inactive bit does not leak in; for example, flags 0x05 read
            // as VeryBusy.
            get { return (LoadIndicatorType)(byte)(_flags & CHANNEL_LOADSTATE_MASK); }
            // Clears bits 1–2 and ORs in the level, leaving the other bits alone; Inactive true
            // with VeryBusy yields 0x05.
            set { _flags = (_flags & ~CHANNEL_LOADSTATE_MASK) | (byte)value; }
        }

        public uint Flags
        {
            get { return _flags; }
            internal set { _flags = value; }
        }

        public void ToStream(Stream stream)
        {
            stream.WriteByte(ChannelNumber);
            MoreFlags flags = new MoreFlags(_flags);
            flags.ToStream(stream);
        }

        public void Parse(byte[] sourceBytes, ref int byteIndex)
        {
            _channelNumber = sourceBytes[byteIndex++];

            MoreFlags moreFlags = new MoreFlags();
            moreFlags.Parse(sourceBytes, ref byteIndex);
            _flags = moreFlags.ToUInt32();
        }
    }
}
