using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.State;

namespace TaxiTabletUniversal.Tests.State;

/// <summary>The app's file storage (N11) across a restart.</summary>
[Collection("AppState")]
public class StorageTests
{
    [Fact]
    public void What_one_run_saves_the_next_run_reads_and_the_crash_log_only_once()
    {
        var before = Restart();
        var cityId = before.LatestCityId;
        try
        {
            before.LatestCityId = 7;
            before.SaveDriverSettings(7, 42, new() { LastVerifiedPinSHA1 = [1, 2, 3] });
            before.SaveLastSessionCrashLog("NullReferenceException in JobState");

            var after = Restart();

            Assert.Equal(7, after.LatestCityId);
            Assert.Equal([1, 2, 3], after.GetDriverSettings(7, 42).LastVerifiedPinSHA1);
            Assert.Equal("NullReferenceException in JobState", after.LastSessionCrashLog);
            Assert.Equal("", Restart().LastSessionCrashLog);
        }
        finally
        {
            before.LatestCityId = cityId;
        }
    }

    /// <summary>A new LocalStorage over the same app data folder, as the next start of the app makes.</summary>
    private static LocalStorage Restart() => (LocalStorage)Activator.CreateInstance(typeof(LocalStorage), nonPublic: true)!;
}
