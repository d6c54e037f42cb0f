/*
 * Holds state with no behaviour beyond defaults and one derived flag. AutoDeplotState and
 * DriverSettings are data contracts, so only their [DataMember] properties take part in
 * DataContract serialization. DispatchStatus is a value-type snapshot of vehicle and session
 * status. SoftMeterStateObject groups a job number with its fare components and set fare.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using TaxiTabletUniversal.Core.ClientProtocol;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Shared;
using System.Xml.Serialization;
using Timer = System.Timers.Timer;

namespace TaxiTabletUniversal.Core.State
{
    [DataContract]
    public class AutoDeplotState
    {
        [DataMember]
        public int AreaRankNumber { get; set; }
        [DataMember]
        public AutoDeplotTimerState TimerState { get; set; }

        [DataMember]
        public int TimerPeriodSecs { get; set; }
    }


    [DataContract]
    public class DriverSettings
    {
        [DataMember]
        public bool BeepOnNewArea { get; set; } = true;
        [DataMember]
        public bool BeepOnNewCoverJobAndAdvanceBooking { get; set; } = true;
        [DataMember]
        public byte LastSetQuerySpeakerVolumePercentage { get; set; } = 100;

        [DataMember]
        public AutoPlotType SelectedAutoPlotType { get; set; }
        [DataMember]
        public bool AnnounceNewPlotPosition { get; set; } = true;
        [DataMember]
        public bool EnableMeterAnnouncements { get; set; } = true;
        [DataMember]
        public bool IsAudioAssistanceDefault { get; set; }
        [DataMember]
        public byte[] LastVerifiedPinSHA1 { get; set; }

        [DataMember]
        public bool RightToLeftLayout { get; set; }

        [DataMember]
        public UITheme SelectedUITheme { get; set; }

    }

    /// <summary>
    /// As a struct, DispatchStatus is copied on assignment, so changing a copy leaves the original
    /// unchanged.
    /// </summary>
    public struct DispatchStatus
    {
        /// <summary>
        /// This is derived rather than stored: any positive area or rank number means plotted, and
        /// zero or a negative number means not plotted.
        /// </summary>
        public bool IsPlotted => PlottedAreaRankNumber > 0;

        public DateTime SaveTime_UTC { get; set; }
        public bool IsGpsAvailable { get; set; }
        public short PlottedAreaRankNumber { get; set; }
        public bool IsRankPlotted { get; set; }
        public PlotData.PlotTypeEnum PlotType { get; set; }
        public int DriverNumber { get; set; }
        public TimeSpan UpTime { get; set; }
        public TimeSpan LoggedOnTimeSpan { get; set; }
        public string AppVersion { get; set; }
        public VehicleStatusFlag VehicleStatus { get; set; }
        public int BatteryLevel { get; set; }
        public string MemoryUsage { get; set; }
        public string SystemMemory { get; set; }
        public string ConnectedDevices { get; set; }
        public DateTime SoonToClearExpiry_UTC { get; set; }
        public DateTime UnrestrictiveForwardPlotExpiry_UTC { get; set; }
        public DateTime ShortJobRewardExpiry_UTC { get; set; }
        public bool IsDisclaimerAccepted { get; set; }
        public bool IsTermsAndConditionsAccepted { get; set; }
        public bool IsPreShiftReportCompleted { get; set; }
        public DateTime LogonExpiryTime_UTC { get; set; }
    }

    public class SoftMeterStateObject
    {
        public ulong JobNumber { get; set; }
        /// <summary>
        /// ConcurrentStack hands fare components back last in, first out, and allows pushes and
        /// pops from several threads.
        /// </summary>
        public ConcurrentStack<FareComponent> FareComponents { get; set; }
        public MeterSetFare SetFare { get; set; }

        /// <summary>
        /// The default constructor starts with job number 0, an empty stack and a new MeterSetFare,
        /// so both reference properties are non-null.
        /// </summary>
        public SoftMeterStateObject()
        {
            JobNumber = 0;
            FareComponents = new ConcurrentStack<FareComponent>();
            SetFare = new MeterSetFare();
        }

        /// <summary>
        /// The given references are stored as they are, so the caller and this object share the
        /// same stack.
        /// </summary>
        public SoftMeterStateObject(ulong jobNumber, ConcurrentStack<FareComponent> fareComponents, MeterSetFare setFare)
        {
            JobNumber = jobNumber;
            FareComponents = fareComponents;
            SetFare = setFare;
        }
    }
}
