// Stand-in for the Android host (Mono.Android / Java.Interop, not available here): only the members this project calls.

using System.Text.Json;

namespace Android.Content
{
	/// <summary>
	/// A preferences file: the values live in memory, one instance per file, and Commit writes the
	/// edits made since the last commit and saves the file.
	/// </summary>
	sealed class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
	{
		static readonly Dictionary<string, SharedPreferences> open = new ();

		readonly string path;
		readonly Dictionary<string, JsonElement> values;
		readonly Dictionary<string, object?> edits = new ();
		bool clear;

		SharedPreferences (string path)
		{
			this.path = path;
			values = File.Exists (path) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>> (File.ReadAllText (path)) ?? new () : new ();
		}

		public static SharedPreferences Open (string path)
		{
			lock (open) {
				if (!open.TryGetValue (path, out var preferences))
					open [path] = preferences = new SharedPreferences (path);
				return preferences;
			}
		}

		bool TryGet (string key, out JsonElement value)
		{
			lock (values)
				return values.TryGetValue (key, out value);
		}

		/// <summary>
		/// This getter and the ones below give defValue when the stored JSON value is not of the
		/// kind being read. Android instead throws ClassCastException for a value stored as another
		/// type.
		/// </summary>
		public string? GetString (string key, string? defValue) => TryGet (key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString () : defValue;

		public int GetInt (string key, int defValue) => TryGet (key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32 () : defValue;

		public float GetFloat (string key, float defValue) => TryGet (key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetSingle () : defValue;

		public long GetLong (string key, long defValue) => TryGet (key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetInt64 () : defValue;

		public ICollection<string>? GetStringSet (string key, ICollection<string>? defValues) =>
			TryGet (key, out var v) && v.ValueKind == JsonValueKind.Array ? new HashSet<string> (v.EnumerateArray ().Select (e => e.GetString () ?? "")) : defValues;

		/// <summary>
		/// Every Edit call returns this same object, so all editors share one set of pending edits
		/// and one Clear flag. Android gives each Edit call its own editor.
		/// </summary>
		public ISharedPreferencesEditor Edit () => this;

		ISharedPreferencesEditor Put (string key, object? value)
		{
			lock (edits)
				edits [key] = value;
			return this;
		}

		public ISharedPreferencesEditor PutString (string key, string? value) => Put (key, value);

		public ISharedPreferencesEditor PutInt (string key, int value) => Put (key, value);

		public ISharedPreferencesEditor PutFloat (string key, float value) => Put (key, value);

		public ISharedPreferencesEditor PutLong (string key, long value) => Put (key, value);

		/// <summary>On commit, every value there was goes before this editor's edits are written.</summary>
		public ISharedPreferencesEditor Clear ()
		{
			lock (edits)
				clear = true;
			return this;
		}

		public void Dispose ()
		{
		}

		public ISharedPreferencesEditor PutStringSet (string key, ICollection<string>? values) => Put (key, values?.Distinct ().ToArray ());

		public bool Commit ()
		{
			lock (values) {
				lock (edits) {
					if (clear)
						values.Clear ();
					clear = false;
					foreach (var edit in edits)
						values [edit.Key] = JsonSerializer.SerializeToElement (edit.Value);
					edits.Clear ();
				}
				try {
					Directory.CreateDirectory (Path.GetDirectoryName (path)!);
					File.WriteAllText (path, JsonSerializer.Serialize (values));
					return true;
				} catch (IOException) {
					return false;
				}
			}
		}
	}
}
