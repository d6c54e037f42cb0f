/*
 * Checks that vehicle configuration modules turn a length-bounded slice of a byte buffer into
 * typed settings. Each test passes Parse the buffer, a start index by ref and the module's length,
 * then checks the settings and where the index was left. Together these show that each parser
 * starts at the given index and stops at the module's end, even when the module holds trailing
 * bytes the parser does not read.
 */
using TaxiTabletUniversal.Core.ClientProtocol.Configuration.VehicleModules;

namespace TaxiTabletUniversal.Tests.ClientProtocol.Configuration;

public class VehicleModuleTests
{
    [Fact]
    public void CoverJobModuleIsParsedIntoItsSettings()
    {
        // flags (advance booking + driver points present), 40-bit mask, five bytes, points 500, two bytes a newer server added
        byte[] module = [0x44, 0x01, 0x00, 0x00, 0x00, 0x02, 30, 4, 5, 6, 7, 0x01, 0xF4, 0xEE, 0xEE];
        // The 0x99 byte in front of the module and the 0x42 byte after it make the buffer wider
        // than the module. This lets the test see Parse start at index 1 and leave the trailing
        // byte unread.
        var data = new byte[] { 0x99 }.Concat(module).Append((byte)0x42).ToArray();
        int index = 1;
        var settings = new VehicleCoverJobSettings();

        // Passing module.Length rather than data.Length bounds the parse to the module, so the two
        // 0xEE bytes at its end are skipped rather than read.
        settings.Parse(data, ref index, module.Length);

        Assert.True(settings.IsAdvanceBookingFeatureEnabled);
        Assert.False(settings.IsManualCoverAllowedWithStreetHailOnBoard);
        // The five mask bytes 0x01 0x00 0x00 0x00 0x02 are read most significant first, giving the
        // 40-bit value 0x0100000002.
        Assert.Equal(0x0100000002UL, settings.SuppressCoverJobConditionMask);
        Assert.Equal(30, settings.ShowCoverHysteresisDistance);
        Assert.Equal(7, settings.CoverScreenAutoRefreshTime);
        Assert.Equal(500, settings.MinimumDriverPointsForAdvancedBookingsAccess);
        // The index ends at 1 + module.Length, just before the 0x42 byte, which is where a
        // following module would be read from.
        Assert.Equal(1 + module.Length, index);
    }

    /// <summary>
    /// In the first case the one flag byte 0x40 is followed by a job limit of 0, which is read as
    /// 1, so a zero limit is raised to 1. In the second case 0x81 is followed by a second flag byte
    /// 0x00, so the limit 5 comes from the third byte.
    /// </summary>
    [Theory]
    [InlineData(new byte[] { 0x40, 0x00 }, 1, true, true)]
    [InlineData(new byte[] { 0x81, 0x00, 0x05 }, 5, false, false)]
    public void DispatchModuleClampsTheJobLimitAndReadsMultiByteFlags(byte[] module, int limit, bool limiter, bool dropRejected)
    {
        int index = 0;
        var settings = new VehicleDispatchSettings();
        settings.Parse(module, ref index, module.Length);
        Assert.Equal(limit, settings.OnboardJobCountLimit);
        Assert.Equal(limiter, settings.OnboardJobCountLimiter);
        Assert.Equal(dropRejected, settings.RemoveRejectJobsFromAutoCover);
    }

    [Fact]
    public void DriverLogonModuleIsParsedIntoItsSettings()
    {
        // flags over two bytes (no manual logon, disclaimer, screen power-off speed), reminder text,
        // delay 30 s, autohide 0, speed 5 m/s, screen on always, two currencies, a byte a newer server added
        byte[] module = [0x85, 0x04, (byte)'H', (byte)'i', 0, 30, 0, 5, 1, 2, (byte)'E', (byte)'U', (byte)'R', 0, (byte)'U', (byte)'S', (byte)'D', 0, 0xEE];
        int index = 0;
        var settings = new VehicleDriverLogonSettings();
        // HasValidData is false on a fresh instance and turns true only after Parse, which tells
        // parsed settings apart from defaults.
        Assert.False(settings.HasValidData);

        settings.Parse(module, ref index, module.Length);

        Assert.True(settings.HasValidData);
        Assert.True(settings.NoManualLogon && settings.IsDisclaimerInUse && settings.IsScreenPowerOffSpeedEnabled);
        Assert.False(settings.IsDriverTermsAndConditionsInUse || settings.OfflineModeDoesNotRequireInternet);
        // The reminder text is read up to its 0 terminator, so the next byte, 30, is the delay.
        Assert.Equal("Hi", settings.DriverLogonReminderMessage);
        Assert.Equal(30, settings.DriverLogonReminderMessageDelay_s);
        // The autohide byte in the module is 0, but the property reads -1, so a zero value is
        // mapped to -1.
        Assert.Equal(-1, settings.DriverLogonReminderMessageAutohide_s);
        Assert.Equal(5, settings.ScreenPowerOffSpeedThreshold_MetersPerSecond);
        Assert.Equal(VehicleDriverLogonSettings.ScreenSaverBehaviourWhenLoggedOff.Always, settings.ScreenSaverBehavior);
        // The count byte 2 is followed by that many zero-terminated codes, read in order.
        Assert.Equal(["EUR", "USD"], settings.AllowedForeignCurrencyCodes);
        // The index reaching module.Length shows the trailing 0xEE byte was passed over because of
        // the length bound.
        Assert.Equal(module.Length, index);
    }
}
