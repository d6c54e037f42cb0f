// Stand-in for Microsoft.Maui.Essentials (not served here): only the members this project calls.
using System.Text.Json;

namespace Microsoft.Maui.Storage;

/// <summary>
/// Keeps the values in one file under the application's data folder.
/// </summary>
public static class Preferences
{
    static readonly object Sync = new();

    static string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Preferences.json");

    static Dictionary<string, JsonElement> Read() =>
        File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) ?? new() : new();

    public static bool Get(string key, bool defaultValue)
    {
        lock (Sync)
            return Read().TryGetValue(key, out var value) && value.ValueKind is JsonValueKind.True or JsonValueKind.False ? value.GetBoolean() : defaultValue;
    }

    public static void Set(string key, bool value)
    {
        lock (Sync)
        {
            var values = Read();
            values[key] = JsonSerializer.SerializeToElement(value);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
        }
    }
}
