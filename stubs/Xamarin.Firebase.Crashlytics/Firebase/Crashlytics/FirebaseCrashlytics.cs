// Stand-in for Xamarin.Firebase.Crashlytics (not served here): only the members this project calls.
namespace Firebase.Crashlytics;

/// <summary>The crash reporter: no reports leave the device here; the user id and custom keys are kept.</summary>
public class FirebaseCrashlytics : Java.Lang.Object
{
    private readonly Dictionary<string, string> _CustomKeys = new();

    public static FirebaseCrashlytics Instance { get; } = new();

    public string? UserId { get; private set; }

    public IReadOnlyDictionary<string, string> CustomKeys => _CustomKeys;

    public void SetUserId(string identifier) => UserId = identifier;

    public void SetCustomKey(string key, string value)
    {
        lock (_CustomKeys)
            _CustomKeys[key] = value;
    }

    public void SetCustomKey(string key, int value) => SetCustomKey(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
}
