/*
 * Decodes a ring dispatch offer to the vehicle. A fixed part holds the job index, group, scaled
 * pickup location, 40-bit condition flags, ring radius, vacant time, response randomisation and a
 * roster byte. An optional tail follows, where presence flags gate each further field. Locations
 * are decoded relative to the reference and multiplier in AppState.Location, so those must be set
 * before Parse. RosterApplies then checks the decoded roster data against AppState.Vehicle, using
 * the advanced roster block only when its flag was set.
 */
using System;

using TaxiTabletUniversal.Core.ClientProtocol.Configuration;

using TaxiTabletUniversal.Shared;
using TaxiTabletUniversal.Core.ClientProtocol;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class GPSRing : BasePacket, IRequiresAllowUnScaledMIF
    {
        [Flags]
        public enum FieldsPresent : int
        {
            DriverPointsPresent = 1 << 0,
            DestinationMifPresent = 1 << 1,
            AdvancedRosterInfoPresent = 1 << 2,
            RingDispatchTypePresent = 1 << 3,
            IgnoreIfDriverDestinationSet = 1 << 4,
            ExtendedConditionsPresent = 1 << 5
        }

        public enum RingDispatchTypeType : int
        {
            Standard = 0,
            CalculateRoute = 1
        }

        /// <summary>
        /// Zero until the optional tail is read, so every Has property is false for a message
        /// without a tail.
        /// </summary>
        private FieldsPresent _FieldFlags;
        private AdvancedRosterInfo _AdvancedRosterInfo;

        public int JobIndex { get; private set; }
        public int Group { get; private set; }
        public MIF Mif { get; private set; }
        public MIF DestinationMIF { get; private set; }
        public int RingSizeMeters { get; private set; }
        public int VacantTimeMinutes { get; private set; }
        public int RandomiseResponseTimeSeconds { get; private set; }
        public RingDispatchTypeType RingDispatchType { get; private set; }
        public RosterTypeEnum RosterType { get; private set; }
        public int RosterDistrict { get; private set; }
        public short DriverPointsRequired { get; private set; }

        public bool DriverPointsPresent
        {
            get { return (_FieldFlags & FieldsPresent.DriverPointsPresent) != 0; }
        }

        public bool HasDestinationMIF
        {
            get { return (_FieldFlags & FieldsPresent.DestinationMifPresent) != 0; }
        }
        public bool HasAdvancedRosterInfo
        {
            get { return (_FieldFlags & FieldsPresent.AdvancedRosterInfoPresent) != 0; }
        }

        public bool HasRingDispatchType
        {
            get { return (_FieldFlags & FieldsPresent.RingDispatchTypePresent) != 0; }
        }

        public bool IgnoreIfDriverDestinationSet
        {
            get { return (_FieldFlags & FieldsPresent.IgnoreIfDriverDestinationSet) != 0; }
        }

        public bool HasExtendedConditions
        {
            get { return (_FieldFlags & FieldsPresent.ExtendedConditionsPresent) != 0; }
        }

        /// <summary>
        /// False unless a dispatch-type byte was present and equal to 1.
        /// </summary>
        public bool CalculateRoute
        {
            get { return RingDispatchType == RingDispatchTypeType.CalculateRoute; }
        }

        /// <summary>
        /// Replaced at the end of Parse with conditions built from the decoded flags and any
        /// extended text.
        /// </summary>
        public Conditions JobConditions { get; private set; } = new Conditions();

        public AdvancedRosterInfo AdvancedRosterInformation
        {
            get { return _AdvancedRosterInfo; }
        }

        /// <summary>
        /// Uses the simple roster type and district from the fixed part unless the advanced roster
        /// block was parsed.
        /// </summary>
        public bool RosterApplies
        {
            get 
            {
                if (!HasAdvancedRosterInfo)
                {
                    return AppState.Vehicle.SimpleRosterApplies(RosterType, RosterDistrict);
                }

                return AppState.Vehicle.AdvancedRosterApplies(AdvancedRosterInformation);
            }           
        }

        public void Parse(byte[] sourceBytes)
        {
            int ByteNumber = 0;
            string extendedConditionsText = null;

            //Loop round to get the Job index
            JobIndex = sourceBytes[ByteNumber++] << 8;
            JobIndex = JobIndex | sourceBytes[ByteNumber++];

            // Group uses the same two-byte big-endian layout as JobIndex: bytes 01 2C give 300.
            Group = sourceBytes[ByteNumber++] << 8;
            Group = Group | sourceBytes[ByteNumber++];

            // Advances ByteNumber by however many bytes the scaled location uses, so the offsets
            // of all later fields depend on it.
            Mif = ScaledMIFReader.ReadLocation(sourceBytes, ref ByteNumber, AppState.Location.RefLatLon, AppState.Location.MultLatLon);

            UInt64 conditionFlags = 0;
            // Reads five bytes, most significant first, for shifts 32, 24, 16, 8 and 0: bytes 00
            // 00 00 01 02 give 0x102.
            for (int i = 32; i >= 0; i -= 8)
            {
                conditionFlags |= Convert.ToUInt64(sourceBytes[ByteNumber++]) << i;
            }

            RingSizeMeters = sourceBytes[ByteNumber++] << 8;
            RingSizeMeters = RingSizeMeters | sourceBytes[ByteNumber++];
            // The wire value counts 50-metre units, so a raw 20 becomes 1000 metres.
            RingSizeMeters *= 50;

            VacantTimeMinutes = sourceBytes[ByteNumber++];
            RandomiseResponseTimeSeconds = sourceBytes[ByteNumber++];
            byte rosterFlags = sourceBytes[ByteNumber++];
            // The low two bits hold the roster type and the upper six bits the district: 0x0D
            // gives type 1, district 3.
            RosterType = (RosterTypeEnum)(rosterFlags & 0x03);
            RosterDistrict = rosterFlags >> 2;

            // The tail is optional. If the fixed part ends the payload, all optional fields keep
            // their defaults and no extended conditions text is passed on.
            if (ByteNumber < sourceBytes.Length)
            {
                MoreFlags moreFlags = new MoreFlags();
                moreFlags.Parse(sourceBytes, ref ByteNumber);
                _FieldFlags = (FieldsPresent)moreFlags.ToUInt32();

                // The optional fields must be read in this order (driver points, destination,
                // advanced roster, dispatch type, extended conditions) because each one advances
                // the shared offset.
                if (DriverPointsPresent)
                {
                    // Big-endian signed 16-bit value: bytes FF FE give -2.
                    DriverPointsRequired = (short)(sourceBytes[ByteNumber++] << 8);
                    DriverPointsRequired = (short)(DriverPointsRequired | sourceBytes[ByteNumber++]);
                }

                if (HasDestinationMIF)
                {
                    //We have the optional fields field there!
                    DestinationMIF = ScaledMIFReader.ReadLocation(sourceBytes, ref ByteNumber, AppState.Location.RefLatLon, AppState.Location.MultLatLon);
                }

                if (HasAdvancedRosterInfo)
                {
                    int areaNumber = sourceBytes[ByteNumber++] << 8;
                    areaNumber |= sourceBytes[ByteNumber++];
                    // Written into the existing _AdvancedRosterInfo value, followed by a
                    // variable-length flags field for its roster flags.
                    _AdvancedRosterInfo.AreaNumber = (short)areaNumber;

                    MoreFlags moreFlags16 = new MoreFlags();
                    moreFlags16.Parse(sourceBytes, ref ByteNumber);
                    _AdvancedRosterInfo.RosterFlag = (RosterFlags)moreFlags16.ToUInt32();
                }

                if (HasRingDispatchType)
                {
                    // it is a byte, but the type is an int.
                    RingDispatchType = (RingDispatchTypeType)sourceBytes[ByteNumber++];
                }

                if (HasExtendedConditions)
                {
                    var extendedConditions = new NullTerminatedText();
                    extendedConditions.Parse(sourceBytes, ref ByteNumber);
                    extendedConditionsText = extendedConditions.Text;
                }
            }

            // Built after the tail so that extended text, when present, is combined with the
            // 40-bit flags; otherwise null is passed.
            JobConditions = new Conditions(conditionFlags, extendedConditionsText);
        }

        // no WriteXML requried as we only parse 
        public GPSRing()
        {
        }
    }
}
