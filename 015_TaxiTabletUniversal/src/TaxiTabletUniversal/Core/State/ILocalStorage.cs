namespace TaxiTabletUniversal.Core.State
{
    /// <summary>
    /// A store of the app's settings (the preboot storage is one).
    /// </summary>
    public interface ILocalStorage
    {
    }
}
