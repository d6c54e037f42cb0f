/*
 * Holds one usage report as a set of named sections, each a loosely typed bag of values that
 * callers fill in. Every section starts empty, not null, so callers can add to it without
 * checking.
 */
namespace TaxiTabletUniversal.Core.Analytics;

/// <summary>
/// The sections of one usage report: who and where the vehicle is, its devices, and the current trip.
/// </summary>
public class AppAnalytics
{
    public Dictionary<string, object> Dispatch { get; set; } = new Dictionary<string, object>();
    public Dictionary<string, object> Fleet { get; set; } = new Dictionary<string, object>();
    public Dictionary<string, object> Shift { get; set; } = new Dictionary<string, object>();
    public Dictionary<string, object> Devices { get; set; } = new Dictionary<string, object>();
    public Dictionary<string, object> Trip { get; set; } = new Dictionary<string, object>();
    public Dictionary<string, object> Tariffs { get; set; } = new Dictionary<string, object>();
    public Dictionary<string, object> Meter { get; set; } = new Dictionary<string, object>();
    public Dictionary<string, object> Fares { get; set; } = new Dictionary<string, object>();
    /// <summary>
    /// Tolls and Extras are lists of pairs rather than dictionaries, so they keep their order and
    /// the same key may appear more than once.
    /// </summary>
    public List<KeyValuePair<string, object>> Tolls { get; set; } = new List<KeyValuePair<string, object>>();
    public List<KeyValuePair<string, object>> Extras { get; set; } = new List<KeyValuePair<string, object>>();
    /// <summary>
    /// Payments and Diagnostics hold one dictionary per entry, so each payment or diagnostic record
    /// keeps its own keys.
    /// </summary>
    public List<Dictionary<string, object>> Payments { get; set; } = new List<Dictionary<string, object>>();
    /// <summary>
    /// Each cache name maps to a pair of a string and a long, kept as a tuple rather than separate
    /// sections.
    /// </summary>
    public Dictionary<string, Tuple<string, long>> Caches { get; set; } = new Dictionary<string, Tuple<string, long>>();
    public List<Dictionary<string, object>> Diagnostics { get; set; } = new List<Dictionary<string, object>>();
}
