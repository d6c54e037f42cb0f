/*
 * Delegate for area change notifications that carry AreaChangedEventArgs.
 */
namespace TaxiTabletUniversal.Core.EventHandlers
{
    public delegate void AreaChangedEventHandler(object sender, AreaChangedEventArgs e);
}
