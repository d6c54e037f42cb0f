using MvvmCross.ViewModels;

namespace TaxiTabletUniversal.Core;

/// <summary>
/// One property asked of a location event passenger (riders, fare type, mobility type, passenger
/// type): its options and the one chosen.
/// </summary>
public class LocationEventPassengerProperty : MvxNotifyPropertyChanged
{
    private LocationEventPassengerPropertyItem? _CurrentItem;

    public string Name { get; set; } = string.Empty;

    public List<LocationEventPassengerPropertyItem> Items { get; } = new();

    public LocationEventPassengerPropertyItem? CurrentItem
    {
        get => _CurrentItem;
        set
        {
            _CurrentItem = value;
            RaisePropertyChanged(() => CurrentItem);
            RaisePropertyChanged(() => Data);
        }
    }

    /// <summary>
    /// The chosen option's data, null while none is chosen.
    /// </summary>
    public string? Data => CurrentItem?.Data;

    /// <summary>
    /// The chosen option's name as shown to the driver, null while none is chosen.
    /// </summary>
    public string? Value => CurrentItem?.Name;
}
