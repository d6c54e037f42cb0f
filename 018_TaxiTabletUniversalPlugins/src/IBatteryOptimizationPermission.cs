namespace TaxiTabletUniversal.Plugins
{
    /// <summary>
    /// Marks the platform's BatteryOptimization permission (a MAUI BasePermission) registered by the plug-in;
    /// the core resolves it through IoC and wraps it in its own Permission.
    /// </summary>
    public interface IBatteryOptimizationPermission
    {
    }
}
