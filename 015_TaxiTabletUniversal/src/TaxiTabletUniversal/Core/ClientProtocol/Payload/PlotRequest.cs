/*
 * Encodes and decodes a plot request as a 16-bit area number followed by a MoreFlags-encoded flag
 * word. The PlotFlags getter builds that word from the boolean properties plus the special plot
 * type shifted into the second byte. Parse splits a received word back into the same properties.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class PlotRequest : BasePacket
    {

        public enum SpecialPlotTypes
        {
            NotSpecial = 0x00,
            AutoPlotOnChangeOfAreaBoundary = 0x01,
            AutoPlotOnChangeOfAreaBoundaryRestriction = 0x02,
            ShortJobRewardPlot = 0x03,
            RewardPlot = 0x04,
            SoonToClear = 0x05,
            UnrestrictedForwardPlot = 0x06
        };

        public SpecialPlotTypes SpecialPlotType { get; set; }
        public int AreaNumber { get; set; }

        const int PLOT_RANK_PAYLOAD_HEADER_LENGTH = 4;
        const int PLOT_RANK_PAYLOAD_TRAILER_LENGTH = 0;
        const int PLOT_RANK_PAYLOAD_OVERALL_LENGTH = PLOT_RANK_PAYLOAD_HEADER_LENGTH + PLOT_RANK_PAYLOAD_TRAILER_LENGTH;

        /// <summary>
        /// These map each plot option to a BitFlag position used by both PlotFlags and Parse, so
        /// the two stay in step as long as they share these constants.
        /// </summary>
        const BitFlag RANK_PLOT = BitFlag.f1;
        const BitFlag WIDE_PLOT = BitFlag.f2;
        const BitFlag HOT_PLOT = BitFlag.f3;
        const BitFlag METER_OFF_PLOT = BitFlag.f4;
        const BitFlag PLOT_RE_CONFIRM = BitFlag.f5;
        const BitFlag PRIORITY_PLOT = BitFlag.f6;
        const BitFlag PLOTTED_ON_APPROACH = BitFlag.f7;
        const BitFlag WIDE_ON_APPROACH = BitFlag.f8;

        public bool RankPlot { get; set; }
        public bool WidePlot { get; set; }
        public bool HotPlot { get; set; }
        public bool MeterOffPlot { get; set; }
        public bool PlotReConfirm { get; set; }
        public bool PriorityPlot { get; set; }
        public bool WideOnApproach { get; set; }
        public bool PlottedOnApproach { get; set; }

        private uint _PlotFlags;




        /// <summary>
        /// The getter rebuilds the word from scratch on every read and caches it in _PlotFlags. The
        /// special type sits from bit 8 upward, for example SoonToClear (5) adds 0x500.
        /// </summary>
        public uint PlotFlags
        {
            get
            {
                _PlotFlags = 0;
                _PlotFlags = Utility.Bit.ClearField(_PlotFlags);
                if (RankPlot) _PlotFlags = Utility.Bit.SetOn(_PlotFlags, RANK_PLOT);
                if (WidePlot) _PlotFlags = Utility.Bit.SetOn(_PlotFlags, WIDE_PLOT);
                if (HotPlot) _PlotFlags = Utility.Bit.SetOn(_PlotFlags, HOT_PLOT);
                if (MeterOffPlot) _PlotFlags = Utility.Bit.SetOn(_PlotFlags, METER_OFF_PLOT);
                if (PlotReConfirm) _PlotFlags = Utility.Bit.SetOn(_PlotFlags, PLOT_RE_CONFIRM);
                if (PriorityPlot) _PlotFlags = Utility.Bit.SetOn(_PlotFlags, PRIORITY_PLOT);
                if (WideOnApproach) _PlotFlags = Utility.Bit.SetOn(_PlotFlags, WIDE_ON_APPROACH);
                if (PlottedOnApproach) _PlotFlags = Utility.Bit.SetOn(_PlotFlags, PLOTTED_ON_APPROACH);

                _PlotFlags |= (((uint) SpecialPlotType) << 8);

                return _PlotFlags;

            }
        }
        public byte[] ToByte()
        {
            int ix = 0;

            // The buffer has a fixed length of 4 bytes: two for the area number, leaving two for
            // the MoreFlags encoding copied in after it.
            var bytesSentToCore = new byte[PLOT_RANK_PAYLOAD_OVERALL_LENGTH];

            bytesSentToCore[ix++] = (byte)((AreaNumber & 0xff00) >> 8);
            bytesSentToCore[ix++] = (byte)(AreaNumber & 0xff);

            var mf = new MoreFlags(PlotFlags);

            var btmf = mf.ToBytes();
            System.Array.Copy(btmf, 0, bytesSentToCore, ix, btmf.Length);
            ix += btmf.Length;

            return bytesSentToCore;
        }



        public void Parse(byte[] SourceBytes)
        {
            int offset = 0;
            AreaNumber = SourceBytes[offset++] << 8;
            AreaNumber += SourceBytes[offset++];


            var mf = new MoreFlags();
            mf.Parse(SourceBytes, ref offset);

            _PlotFlags = mf.ToUInt32();



                RankPlot = (Utility.Bit.AnyOn(_PlotFlags, RANK_PLOT));
                WidePlot = (Utility.Bit.AnyOn(_PlotFlags, WIDE_PLOT));
                HotPlot = (Utility.Bit.AnyOn(_PlotFlags, HOT_PLOT));
                MeterOffPlot = (Utility.Bit.AnyOn(_PlotFlags, METER_OFF_PLOT));
                PlotReConfirm = (Utility.Bit.AnyOn(_PlotFlags, PLOT_RE_CONFIRM));
                PriorityPlot = (Utility.Bit.AnyOn(_PlotFlags, PRIORITY_PLOT));
                PlottedOnApproach = (Utility.Bit.AnyOn(_PlotFlags, PLOTTED_ON_APPROACH));
                WideOnApproach = (Utility.Bit.AnyOn(_PlotFlags, WIDE_ON_APPROACH));

            // The special type is taken from the 6 bits starting at bit 8, so (flags >> 8) & 0x3f
            // turns 0x0500 back into SoonToClear.
            SpecialPlotType = (SpecialPlotTypes)((_PlotFlags >> 8) & 0x3f);

        }

    }
}
