/*
 * Decodes a reset-vacant packet into a job index, vacant and penalty times, instruction text and
 * optional driver points. It also reads extension data: a template ID with its defaults and a job
 * state. Parse walks the buffer with one running offset through a fixed prefix. The prefix is a
 * 16-bit job index, a variable-length flag set whose bits 1 to 3 carry the vacant time type, two
 * minute counts and compressed instruction text. After it come the blocks the flags announce. The
 * boolean properties read and write the same _fieldFlags and _extensionFieldFlags that Parse
 * fills, so they reflect whichever of the two ran last.
 */
using System;
using System.Collections.Generic;

using TaxiTabletUniversal.Core.ClientProtocol.Compression;


namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
	public class ResetVacantResponse : BaseCompressionPacket
	{

		#region Properties

        public int JobIndex { get; set; }

        public int VacantTimeSeconds { get; set; }

        public int PenaltyTimeSeconds { get; set; }

        /// <summary>
        /// Also the key that Parse passes to DecompressText for the instruction, so it has to be
        /// set before parsing.
        /// </summary>
        public int CityID { get; set; } = 1; //This is the com file number and the default city it's self.

        public string Instruction { get; set; } = "";

        public bool GPSAvailable
        {
            get { return (_fieldFlags & FieldFlags.GPSAvailable) != (FieldFlags)0; }
            set
            {
                if (value)
                    _fieldFlags |= FieldFlags.GPSAvailable;
                else
                    _fieldFlags &= ~FieldFlags.GPSAvailable;
            }
        }

        public VacantTimeType VacantTimeType_ { get; set; }

        private Int16 _driverPoints;
        private FieldFlags _fieldFlags;
        private ExtensionFieldFlags _extensionFieldFlags;
        private JobState _jobState;

        /// <summary>
        /// Assigning any value marks driver points present. Only setting HasDriverPoints to false
        /// clears that mark again.
        /// </summary>
        public Int16 DriverPoints
        {
            get { return _driverPoints; }

            set
            {
                _driverPoints = value;
                _fieldFlags |= FieldFlags.DriverPointsPresent;
            }
        }

        public bool HasDriverPoints
        {
            get { return (_fieldFlags & FieldFlags.DriverPointsPresent) != (FieldFlags)0; }
            set
            {
                if (value)
                    _fieldFlags |= FieldFlags.DriverPointsPresent;
                else
                    _fieldFlags &= ~FieldFlags.DriverPointsPresent;
            }
        }

        public bool JobRecalled
        {
            get { return (_fieldFlags & FieldFlags.JobRecalled) != (FieldFlags)0; }
            set
            {
                if (value)
                    _fieldFlags |= FieldFlags.JobRecalled;
                else
                    _fieldFlags &= ~FieldFlags.JobRecalled;
            }
        }

        /// <summary>
        /// If no job state was parsed, _jobState keeps its enum default of NoJob. A new instance
        /// therefore reports NoJob unless JobRecalled is set.
        /// </summary>
        public bool NoJob => !JobRecalled && _jobState == JobState.NoJob;

        public bool JobCancelled => !JobRecalled && _jobState == JobState.Cancelled;

        private string _pocTemplateId;
        public string POCTemplateID
        {
            get { return _pocTemplateId; }

            set
            {
                _pocTemplateId = value;
                // A null or empty ID clears the extension bit; any non-empty ID sets it.
                if (_pocTemplateId != null && _pocTemplateId.Length > 0)
                    _extensionFieldFlags |= ExtensionFieldFlags.POCTemplateIDPresent;
                else
                    _extensionFieldFlags &= ~ExtensionFieldFlags.POCTemplateIDPresent;
            }
        }

        List<POCTemplateDefault> _pocTemplateDefaults;

        public List<POCTemplateDefault> POCTemplateDefaults
        {
            get
            {
                // Created on first read so callers never get null. Parse replaces the list only
                // when a template ID is present.
                if (_pocTemplateDefaults == null)
                {
                    _pocTemplateDefaults = new List<POCTemplateDefault>();
                }
                return _pocTemplateDefaults;
            }
            set
            {
                _pocTemplateDefaults = value;
            }
        }

        #endregion

        #region constructor

        public ResetVacantResponse(CompressedTextRepository compressedTextRepository) : base(compressedTextRepository)
        {

        }

        #endregion


        #region enumerations

        [Flags]
        enum ExtensionFieldFlags : UInt64
        {
            None = 0,
            POCTemplateIDPresent = 1 << 0,
            ApplyPenaltyTimeAfterCompletionOfLastJobOnBoard = 1 << 1,
            JobStatePresent = 1 << 2
        };


        /// <summary>
        /// Bits 1 to 3 have no member because Parse lifts them out as the vacant time type and
        /// masks them off.
        /// </summary>
        [Flags]
        enum FieldFlags : UInt64
        {
            Undefined = 0,

            GPSAvailable = 1 << 0,

            DriverPointsPresent = 1 << 4,
            JobRecalled = 1 << 5,
            ExtensionFieldsPresent = 1 << 6,
            UnusableBit = 1 << 7
        }

        enum JobState
        {
            NoJob,
            Cancelled,
        }

        public enum VacantTimeType
        {
            Set,
            Add,
            SetMaximum,
            SetAccrued, //driver is logged-in but not carrying a Pay on Call customer
            SetAccruedPlusTraveling, //driver is carrying a Pay on Call customer
            ReinstatePreviousVacantTimePlusInterim //adds the time they were waiting for after being recalled to their previous vacant time accrual
        }
        #endregion



        public ResetVacantResponse()
        {
        }

        public void Parse(byte[] sourceBytes)
        {
            int offset = 0;

            JobIndex = sourceBytes[offset++] << 0x08;
            JobIndex = JobIndex | sourceBytes[offset++];

            MoreFlags vacantStates = new MoreFlags();

            vacantStates.Parse(sourceBytes, ref offset);
            var flagsValue = vacantStates.ToUInt32();
            // The mask clears bits 1 to 3, and the next step reads them as the time type. Example:
            // flags 0x15 leave 0x11 (GPSAvailable and DriverPointsPresent) and give type 2,
            // SetMaximum.
            _fieldFlags = (FieldFlags)(flagsValue & 0xFFFFFFFFFFFFFFF1);
            VacantTimeType_ = (VacantTimeType)(int)((flagsValue & (0x0E)) >> 1);


            // Each time arrives as whole minutes in one byte, so the range is 0 to 255 minutes; a
            // byte of 5 becomes 300 seconds.
            VacantTimeSeconds = sourceBytes[offset++] * 60;
            PenaltyTimeSeconds = sourceBytes[offset++] * 60;

            // DecompressText advances offset past the text, so the optional blocks start wherever
            // it stops.
            Instruction = DecompressText(CityID, sourceBytes, ref offset);

            if (HasDriverPoints)
            {
                // Signed big-endian 16-bit value, so the bytes 0xFF 0x9C give -100.
                _driverPoints = (short)(sourceBytes[offset++] << 0x08);
                _driverPoints |= sourceBytes[offset++];
            }

            if ((_fieldFlags & FieldFlags.ExtensionFieldsPresent) != 0)
            {
                MoreFlags ext = new MoreFlags();
                ext.Parse(sourceBytes, ref offset);

                // Overwrites every extension bit, including one set earlier through the
                // POCTemplateID setter.
                _extensionFieldFlags = (ExtensionFieldFlags)ext.ToUInt32();

                if ((_extensionFieldFlags & ExtensionFieldFlags.POCTemplateIDPresent) != 0)
                {
                    NullTerminatedText templateID = new NullTerminatedText();
                    templateID.Parse(sourceBytes, ref offset);

                    _pocTemplateId = templateID.Text;

                    // The count is one byte, so there are at most 255 defaults. Each default
                    // parses itself and moves the shared offset forward.
                    byte count = sourceBytes[offset++];

                    _pocTemplateDefaults = new List<POCTemplateDefault>();
                    for (int i = 0; i < count; ++i)
                    {
                        POCTemplateDefault pocTemplateDefault = new POCTemplateDefault();
                        pocTemplateDefault.Parse(sourceBytes, ref offset);
                        _pocTemplateDefaults.Add(pocTemplateDefault);
                    }
                }

                if ((_extensionFieldFlags & ExtensionFieldFlags.JobStatePresent) != 0)
                {
                    // One byte cast straight to the enum.
                    _jobState = (JobState)sourceBytes[offset++];
                }
            }
        }
    }
}
