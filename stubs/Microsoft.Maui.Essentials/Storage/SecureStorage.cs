// Stand-in for Microsoft.Maui.Essentials (not served here): only the members this project calls.
using System.Text.Json;

namespace Microsoft.Maui.Storage;

/// <summary>
/// Keeps the values in one file under the application's data folder.
/// </summary>
public static class SecureStorage
{
    static readonly object Sync = new();

    static string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "SecureStorage.json");

    static Dictionary<string, string> Read() =>
        File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath)) ?? new() : new();

    public static Task<string?> GetAsync(string key)
    {
        lock (Sync)
            return Task.FromResult(Read().TryGetValue(key, out var value) ? value : null);
    }

    public static Task SetAsync(string key, string value)
    {
        lock (Sync)
        {
            var values = Read();
            values[key] = value;
            File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
        }
        return Task.CompletedTask;
    }
}
