/*
 * Builds and reads the binary meter-on payload: a header whose layout depends on the index number,
 * then a flag set, then optional trailing fields. ToByte writes big-endian 16-bit fields, scaling
 * distances into 50 m units. Parse reverses this, multiplying the distances back by 50. The
 * MeterOnFlags value in _meterOnFlags is shared by both: it holds the boolean job properties and
 * also marks whether the meter-on time and softmeter tariff id follow. The setters for those two
 * values keep their presence bits in step, so set them before calling ToByte.
 */
using System;
using System.IO;

using TaxiTabletUniversal.Core.ClientProtocol.Compression;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
   
    public class MeterOnRequest : BasePacket
    {
        /// <summary>
        /// Each value is a single bit, combined in _meterOnFlags and written through MoreFlags. No
        /// property here exposes ConvertedFromBooking, so it travels only as part of the whole flag
        /// value.
        /// </summary>
        [Flags]
        public enum MeterOnFlags
        {
            Undefined = 0,
            IsDriverFixedPriceJob = 0x01,
            ConvertedFromBooking = 0x02,
            LostOrNoMeterOn = 0x04,
            SoftMeterJob = 0x08,
            MeterOnTimePresent = 0x10,
            SoftmeterTariffIdPresent = 0x20
        }

        /// <summary>
        /// The pickup distance, pickup time and meter-off wait belong to the layout used when the
        /// index number is above zero. The street hail reference replaces them when it is zero or
        /// below.
        /// </summary>
        int _indexNumber, _distanceToPickup_Meters, _timeToPickup_Seconds, _meterOffWaitTime_Seconds, _streetHailReference;
        bool _isStreetHail;
        /// <summary>
        /// MinValue stands for "no meter-on time"; the MeterOnDateTime setter tests against it to
        /// set or clear MeterOnTimePresent.
        /// </summary>
        DateTime _MeterOnDateTime = DateTime.MinValue;


        MeterOnFlags _meterOnFlags;




        public int IndexNumber
        {
            get { return (_indexNumber); }
            set
            {
                if (value != _indexNumber)
                {
                    _indexNumber = value;
                }

            }
        }


        public int DistanceToPickup_Meters
        {
            get { return (_distanceToPickup_Meters); }
            set
            {
                if (value != _distanceToPickup_Meters)
                {
                    _distanceToPickup_Meters = value;
                }
            }
        }
        public int TimeToPickup_Seconds
        {
            get { return (_timeToPickup_Seconds); }
            set
            {
                if (value != _timeToPickup_Seconds)
                {
                    _timeToPickup_Seconds = value;
                }
            }
        }

        public int MeterOffWaitTime_Seconds
        {
            get { return _meterOffWaitTime_Seconds; }
            set
            {
                _meterOffWaitTime_Seconds = value;
            }
        }

        public int TariffNumber { get; set; }



        public int StreetHailReference
        {
            get { return (_streetHailReference); }
            set { _streetHailReference = value; }
        }

        /// <summary>
        /// This has no setter; only Parse assigns the backing field. ToByte ignores it and picks
        /// the layout from _indexNumber instead.
        /// </summary>
        public bool IsStreetHail
        {
            get
            {
                return (_isStreetHail);
            }
        }

        public bool IsDriverFixedPriceJob
        {
            get
            {
                return ((_meterOnFlags & MeterOnFlags.IsDriverFixedPriceJob) > 0);
            }
            set
            {
                if (value)
                {
                    _meterOnFlags |= MeterOnFlags.IsDriverFixedPriceJob;
                }
                else
                {
                    _meterOnFlags &= ~MeterOnFlags.IsDriverFixedPriceJob;
                }
            }
        }

        public bool IsLostOrNoMeterOn
        {
            get
            {
                return ((_meterOnFlags & MeterOnFlags.LostOrNoMeterOn) > 0);
            }
            set
            {
                if (value)
                {
                    _meterOnFlags |= MeterOnFlags.LostOrNoMeterOn;
                }
                else
                {
                    _meterOnFlags &= ~MeterOnFlags.LostOrNoMeterOn;
                }
            }
        }

        public bool IsSoftMeterJob
        {
            get
            {
                return ((_meterOnFlags & MeterOnFlags.SoftMeterJob) > 0);
            }
            set
            {
                if (value)
                {
                    _meterOnFlags |= MeterOnFlags.SoftMeterJob;
                }
                else
                {
                    _meterOnFlags &= ~MeterOnFlags.SoftMeterJob;
                }
            }
        }



        public bool MeterOnTimePresent
        {
            get { return ((_meterOnFlags & MeterOnFlags.MeterOnTimePresent) > 0); }
            set
            {
                if (value)
                {
                    _meterOnFlags |= MeterOnFlags.MeterOnTimePresent;
                }
                else
                {
                    _meterOnFlags &= ~MeterOnFlags.MeterOnTimePresent;
                }
            }
        }

        public bool SoftmeterTariffIdPresent
        {
            get { return ((_meterOnFlags & MeterOnFlags.SoftmeterTariffIdPresent) > 0); }
            set
            {
                if (value)
                {
                    _meterOnFlags |= MeterOnFlags.SoftmeterTariffIdPresent;
                }
                else
                {
                    _meterOnFlags &= ~MeterOnFlags.SoftmeterTariffIdPresent;
                }
            }
        }



        int _distanceSinceLastMeterOff_Meters;

        int _maxSpeedSinceLastMeterOff_KilometersPerHour;

        public int DistanceSinceLastMeterOff_Meters
        {
            get { return _distanceSinceLastMeterOff_Meters; }
            set
            {
                _distanceSinceLastMeterOff_Meters = value;
            }
        }

        public int MaxSpeedSinceLastMeterOff_KilometersPerHour
        {
            get { return _maxSpeedSinceLastMeterOff_KilometersPerHour; }
            set
            {
                _maxSpeedSinceLastMeterOff_KilometersPerHour = value;
            }
        }

        /// <summary>
        /// The setter recomputes MeterOnTimePresent: assigning MinValue clears the bit, and any
        /// later time sets it. Parse writes the field directly, so after parsing the bit comes from
        /// the received flags.
        /// </summary>
        public DateTime MeterOnDateTime
        {
            get
            {
                return _MeterOnDateTime;
            }
            set
            {
                _MeterOnDateTime = value;
                MeterOnTimePresent = (_MeterOnDateTime > DateTime.MinValue);
            }
        }

        int _SoftmeterTariffId;

        /// <summary>
        /// The setter sets SoftmeterTariffIdPresent only for values above 0. Zero or a negative
        /// value clears it, so ToByte then leaves the id out.
        /// </summary>
        public int SoftmeterTariffId
        {
            get
            {
                return _SoftmeterTariffId;
            }
            set
            {
                _SoftmeterTariffId = value;
                SoftmeterTariffIdPresent = (_SoftmeterTariffId > 0);
            }
        }




        public byte[] ToByte()
        {
            using var theData = new MemoryStream();



            // The index is written as two big-endian bytes from its low 16 bits, for example 300
            // gives 0x01 0x2C. Zero or a negative index selects the street-hail layout below.
            theData.WriteByte((byte)((_indexNumber & 0xff00) >> 8));
            theData.WriteByte((byte)(_indexNumber & 0xff));

            if (_indexNumber > 0)
            {

                // Integer division to 50 m units: 1234 m gives 24 (0x00 0x18), which Parse turns
                // back into 1200 m. The largest value that survives is 65535 × 50 m.
                var distanceToPickup50m = _distanceToPickup_Meters / 50;
                theData.WriteByte((byte)((distanceToPickup50m & 0xff00) >> 8));
                theData.WriteByte((byte)(distanceToPickup50m & 0xff));

                theData.WriteByte((byte)((_timeToPickup_Seconds & 0xff00) >> 8));
                theData.WriteByte((byte)(_timeToPickup_Seconds & 0xff));

                theData.WriteByte((byte)((_meterOffWaitTime_Seconds & 0xff00) >> 8));
                theData.WriteByte((byte)(_meterOffWaitTime_Seconds & 0xff));
            }
            else
            {
                theData.WriteByte((byte)((_streetHailReference & 0xff00) >> 8));
                theData.WriteByte((byte)(_streetHailReference & 0xff));
            }
            // Only the low 8 bits of the tariff are kept, so a tariff of 300 is sent as 44.
            theData.WriteByte((byte)TariffNumber);



            // The complete flag value is written, including the bits that announce the optional
            // time and tariff id fields below. Parse reads it back through a ref offset rather
            // than at a fixed position.
            var flagsField = new MoreFlags((uint)_meterOnFlags);

            flagsField.ToStream(theData);


            // meters since last meter off, in 50m units
            var distanceSinceLastMeterOn50m = _distanceSinceLastMeterOff_Meters / 50;
            theData.WriteByte((byte)((distanceSinceLastMeterOn50m & 0xff00) >> 8));
            theData.WriteByte((byte)(distanceSinceLastMeterOn50m & 0xff));



            // The speed is a single byte, so values above 255 keep only their low 8 bits.
            theData.WriteByte((byte)_maxSpeedSinceLastMeterOff_KilometersPerHour);



            // The optional fields are appended only when their flag bits are set. They go in the
            // order Parse expects: the time first, then the tariff id.
            if (MeterOnTimePresent)
            {
                DateTimeEncoder.CompressWithSeconds(_MeterOnDateTime, theData);
            }



            if (SoftmeterTariffIdPresent)
            {
                WriteBigEndian(theData, SoftmeterTariffId);
            }



            return theData.ToArray();
        }

        public void Parse(byte[] sourceBytes)
        {
            var offset = 0;

            // This reads the big-endian index. A value of 0 is the street-hail case, because
            // ToByte writes the reference layout for any index that is not above zero.
            _indexNumber = (sourceBytes[offset++] << 8);
            _indexNumber |= sourceBytes[offset++];


            if (_indexNumber > 0)
            {
                _isStreetHail = false;
                _distanceToPickup_Meters = (sourceBytes[offset++] << 8);
                _distanceToPickup_Meters |= sourceBytes[offset++];
                // This reverses the 50 m scaling used in ToByte, so distances come back rounded
                // down to a multiple of 50.
                _distanceToPickup_Meters *= 50;


                _timeToPickup_Seconds = (sourceBytes[offset++] << 8);
                _timeToPickup_Seconds |= sourceBytes[offset++];

                _meterOffWaitTime_Seconds = (sourceBytes[offset++] << 8);
                _meterOffWaitTime_Seconds |= sourceBytes[offset++];
            }
            else
            {
                _isStreetHail = true;
                _streetHailReference = (sourceBytes[offset++] << 8);
                _streetHailReference |= sourceBytes[offset++];
            }

            TariffNumber = sourceBytes[offset++];


            // The thresholds are the fixed header sizes. A street hail uses 2 index + 2 reference
            // + 1 tariff = 5 bytes; a job uses 2 + 2 + 2 + 2 + 1 = 9 bytes. A packet no longer
            // than that ends after the tariff, and the flags and later fields keep the values they
            // already had.
            if ((_isStreetHail && (sourceBytes.Length > 5)) || ((!_isStreetHail) && (sourceBytes.Length > 9)))
            {
                var flagsField = new MoreFlags();
                flagsField.Parse(sourceBytes, ref offset);
                _meterOnFlags = (MeterOnFlags)flagsField.ToUInt32();


                // Each later field is read only while bytes remain, so a packet that stops early
                // still parses up to that point.
                if ((offset) <= (sourceBytes.Length - 1))
                {
                    _distanceSinceLastMeterOff_Meters = (sourceBytes[offset++] << 8);
                    _distanceSinceLastMeterOff_Meters |= sourceBytes[offset++];
                    _distanceSinceLastMeterOff_Meters *= 50;
                    if ((offset) <= (sourceBytes.Length - 1))
                    {
                        _maxSpeedSinceLastMeterOff_KilometersPerHour = sourceBytes[offset++];

                        if (MeterOnTimePresent)
                        {
                            var mt = DateTimeEncoder.DecompressWithSeconds(sourceBytes, ref offset);
                            // The decoded meter-on time is stamped as UTC.
                            _MeterOnDateTime = DateTime.SpecifyKind(mt, DateTimeKind.Utc);
                        }

                        if (SoftmeterTariffIdPresent)
                        {
                            ReadBigEndian(sourceBytes, ref offset, out int softmeterTariffId);
                            // This assigns through the property, so SoftmeterTariffIdPresent is
                            // recomputed from the value: a received id of 0 clears the bit.
                            SoftmeterTariffId = softmeterTariffId;
                        }
                    }
                }
            }
        }



    }
}
