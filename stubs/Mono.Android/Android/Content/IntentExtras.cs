// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

namespace Android.Content
{
	public partial class Intent
	{
		public const string ActionAirplaneModeChanged = "android.intent.action.AIRPLANE_MODE";
		public const string ActionBatteryChanged = "android.intent.action.BATTERY_CHANGED";

		readonly Dictionary<string, object?> extras = new ();

		public virtual Intent PutExtra (string name, bool value) => Put (name, value);

		public virtual Intent PutExtra (string name, int value) => Put (name, value);

		public virtual Intent PutExtra (string name, long value) => Put (name, value);

		public virtual Intent PutExtra (string name, string? value) => Put (name, value);

		public virtual Intent PutExtra (string name, Java.Lang.Object? value) => Put (name, value);

		public virtual Java.Lang.Object? GetParcelableExtra (string name) => extras.TryGetValue (name, out var v) ? v as Java.Lang.Object : null;

		Intent Put (string name, object? value)
		{
			extras [name] = value;
			return this;
		}

		public virtual bool GetBooleanExtra (string name, bool defaultValue) => extras.TryGetValue (name, out var v) && v is bool b ? b : defaultValue;

		public virtual int GetIntExtra (string name, int defaultValue) => extras.TryGetValue (name, out var v) && v is int i ? i : defaultValue;

		public virtual long GetLongExtra (string name, long defaultValue) => extras.TryGetValue (name, out var v) && v is long l ? l : defaultValue;

		public virtual short GetShortExtra (string name, short defaultValue) => extras.TryGetValue (name, out var v) && v is short s ? s : defaultValue;

		public virtual string? GetStringExtra (string name) => extras.TryGetValue (name, out var v) ? v as string : null;
	}
}
