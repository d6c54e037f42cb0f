/*
 * Driver preferences for data-contract serialization, where only the members marked DataMember
 * take part. Property initializers supply the defaults for a newly constructed instance.
 */
using System.Runtime.Serialization;

namespace TaxiTabletUniversal.Core;

[DataContract]
public class DriverSettings
{
    [DataMember]
    public bool BeepOnNewArea { get; set; } = true;
    
    [DataMember]
    public bool BeepOnNewCoverJobAndAdvanceBooking { get; set; } = true;
        
    [DataMember]
    public bool IsAudioAssistanceDefault { get; set; } = false;

    /// <summary>
    /// The value is stored as a byte, so it holds 0 to 255 even though it is named as a percentage.
    /// </summary>
    [DataMember]
    public byte LastSetQuerySpeakerVolumePercentage { get; set; } = 100;

    [DataMember]
    public AutoPlotType SelectedAutoPlotType { get; set; }
    
    [DataMember]
    public bool AnnounceNewPlotPosition { get; set; } = true;
    
    [DataMember]
    public bool EnableMeterAnnouncements { get; set; } = true;

    /// <summary>
    /// Has no initializer, so it stays null until it is set.
    /// </summary>
    [DataMember]
    public byte[] LastVerifiedPinSHA1 { get; set; }

    [DataMember]
    public bool RightToLeftLayout { get; set; }

    [DataMember]
    public UITheme SelectedUITheme { get; set; }
}
