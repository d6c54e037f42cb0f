/*
 * Reads one extended area record from a binary stream: a flag byte, an area number and, only when
 * the flag bit is set, a centre-point override. The caller must set Size first; a size of zero or
 * less reads nothing and leaves the defaults.
 */
using System;
using System.IO;


namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    public class ExtendedAreaSetting
    {
        [Flags]
        public enum Flag
        {
            AreaCentrePointOverridePresent = 0x1
        }

        private int _size;
        private Flag _flag;
        private short _areaNumber;
        private PointI _centrePointOverride;

        public int Size
        {
            get { return _size; }
            set { _size = value; }
        }

        public short AreaNumber => _areaNumber;

        public PointI CentrePointOverride => _centrePointOverride;

        public bool AreaCentrePointOverridePresent => (_flag & Flag.AreaCentrePointOverridePresent) != 0;

        public void DeserializeOne(Stream stream)
        {
            if (_size <= 0)
            {
                return;
            }
            
            // Each missing field throws, so a truncated record stops the whole read. Size only
            // decides whether reading starts; it does not limit how many bytes are consumed.
            if (!BinarySerializer.Deserialize(out byte flags, stream))
                throw new Exception("AreaVector Module expected More Flag in Extended Area Settings");

            _flag = (Flag)flags;

            if (!BinarySerializer.Deserialize(ref _areaNumber, stream))
                throw new Exception("AreaVector Module expected Area Number in Extended Area Settings");

            if (AreaCentrePointOverridePresent && !BinarySerializer.Deserialize(ref _centrePointOverride, stream))
                throw new Exception("AreaVector Module expected Centre Point Override in Extended Area Settings");
        }

        public void SerializeOne(Stream stream)
        { }
    }
}
