/*
 * Keeps a single restart record in private shared preferences, storing one pending entry at a
 * time. RecordAppRestarted writes the time, activity and reason just before the process is killed.
 * ReportAppRestart runs on a later launch, logs the record as a warning and then clears it. Each
 * restart is therefore reported at most once.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace TaxiTabletUniversal.Droid;

using Android.App;
using Android.Content;
using Android.OS;
using System;
using System.Collections.Generic;
using System.Text;
using TaxiTabletUniversal.Plugins;

internal static class Utils
{
    private const string AppRestartFileName = "AppRestart";
    private const string RestartDateTimeKey = "RestartDateTime";
    private const string ActivityKey = "Activity";
    private const string ReasonKey = "Reason";

    /// <summary>
    /// Records app restart to shared preferences
    /// </summary>
    public static void RecordAppRestarted(string activity, string reason)
    {
        ISharedPreferencesEditor? e = Android.App.Application.Context?.GetSharedPreferences(AppRestartFileName, FileCreationMode.Private)?.Edit();
        // Stores the time as UTC ticks so it can be rebuilt exactly later; a later record
        // overwrites an earlier one.
        e?.PutLong(RestartDateTimeKey, DateTime.UtcNow.Ticks);
        e?.PutString(ActivityKey, activity);
        e?.PutString(ReasonKey, reason);
        // Commit writes synchronously, which matters because RestartApp kills the process right
        // after this call.
        e?.Commit();
        e?.Dispose();
    }
    /// <summary>
    /// Checks shared preferences for app restart record, and logs warning event when we have restarted app
    /// </summary>
    public static void ReportAppRestart()
    {
        ISharedPreferences? sharedPreferences = Android.App.Application.Context?.GetSharedPreferences(AppRestartFileName, FileCreationMode.Private);
        if (sharedPreferences == null)
            return;
        long restartDateTime = sharedPreferences.GetLong(RestartDateTimeKey, 0);
        // A value of 0 is the default for a missing key, meaning no restart is pending.
        if (restartDateTime > 0)
        {
            string? activity = sharedPreferences.GetString(ActivityKey, null);
            string? reason = sharedPreferences.GetString(ReasonKey, null);
            PluginLogger.LogWarning("Application", $"DriverApp restarted due to {activity} {reason}.",
                new Dictionary<string, object>()
                {
                    ["Data"] = new Dictionary<string, object>()
                    {
                        ["RestartTimestampUtc"] = new DateTime(restartDateTime, DateTimeKind.Utc),
                        [ActivityKey] = activity!,
                        [ReasonKey] = reason!
                    }
                });
        }

        ISharedPreferencesEditor? editor = sharedPreferences.Edit();
        // The preferences are cleared on every call, even when no record was found, so the same
        // restart is never logged twice.
        editor?.Clear();
        editor?.Commit();
        editor?.Dispose();
    }
}
