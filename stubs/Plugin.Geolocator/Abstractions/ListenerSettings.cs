// Stand-in for Plugin.Geolocator (not served here): only the members this project calls.
namespace Plugin.Geolocator.Abstractions;

public enum ActivityType
{
    Other,
    AutomotiveNavigation,
    Fitness,
    OtherNavigation
}

public class ListenerSettings
{
    public ActivityType ActivityType { get; set; }
    public bool AllowBackgroundUpdates { get; set; }
    public bool DeferLocationUpdates { get; set; }
    public double? DeferralDistanceMeters { get; set; }
    public TimeSpan? DeferralTime { get; set; }
    public bool ListenForSignificantChanges { get; set; }
    public bool PauseLocationUpdatesAutomatically { get; set; }
    public bool ShowsBackgroundLocationIndicator { get; set; }
}
