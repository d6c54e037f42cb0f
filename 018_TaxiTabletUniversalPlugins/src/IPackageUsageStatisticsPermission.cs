namespace TaxiTabletUniversal.Plugins
{
    /// <summary>
    /// Marks the platform's PackageUsageStatistics permission (a MAUI BasePermission) registered by the plug-in;
    /// the core resolves it through IoC and wraps it in its own Permission.
    /// </summary>
    public interface IPackageUsageStatisticsPermission
    {
    }
}
