/*
 * Exposes battery level and battery-optimization state, and can prompt to disable optimization.
 */
namespace TaxiTabletUniversal.Plugins;

public interface IPowerManager
{
    byte BatteryLevel { get; }

    bool IsBatteryOptimizationDisabled { get; }

    void PromptToDisableBatteryOptimization();
}
