/*
 * Holds app-wide meter-extras state through the single Instance: available tariffs and extras, a
 * manual extra amount in cents, and reset and configured flags. AppliedVellazoExtras totals the
 * confirmed extras, IsMeterRunning combines device, job and soft-meter state, and
 * ResetVellazoMeter clears the per-trip choices.
 */
using System.Collections.Immutable;
using System.Linq;

namespace TaxiTabletUniversal.Core.State;

public class VellazoMeter
{
    public static VellazoMeter Instance { get; } = new();

    public bool IsVellazoMeterReset { get; set; }
    public bool IsMeterConfigured { get; set; }

    public ImmutableArray<Entities.MeterTariff> AvailableTariffs { get; set; } = ImmutableArray<Entities.MeterTariff>.Empty;

    public ImmutableArray<Entities.VellazoExtra> AvailableExtras { get; set; } = ImmutableArray<Entities.VellazoExtra>.Empty;

    /// <summary>
    /// Prices are strings. A null price counts as "0" and a price that fails to parse adds 0, so
    /// confirmed prices "2.50" and "x" total 2.50.
    /// </summary>
    public decimal AppliedVellazoExtras => AvailableExtras
        .Where(x => x.IsConfirmed)
        .Sum(x => decimal.TryParse(x.Price ?? "0", out var price) ? price : 0);

    public int ManualExtraCents { get; set; }

    public bool IsMeterRunning => AppState.VellazoMeter.IsMeterConfigured &&
           AppState.Devices.ConnectedMeters.Any(d => d.DeviceName == "Digitax Meter (BLE)") &&
           AppState.Jobs.TryGetCurrentJob(out var job) &&
           job.IsMeterRunning &&
           !AppState.SoftMeter.IsRunning;

    public void ResetVellazoMeter()
    {
        ManualExtraCents = 0;
        // Clears both the pending and the confirmed flag on each extra, and sets
        // IsVellazoMeterReset.
        AvailableExtras.ToList().ForEach(x =>
        {
            x.IsSelected = false;
            x.IsConfirmed = false;
        });
        IsVellazoMeterReset = true;
    }
}
