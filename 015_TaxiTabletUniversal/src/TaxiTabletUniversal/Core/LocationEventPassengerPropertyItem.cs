/*
 * Represents one selectable option of a passenger property by wrapping a configured list item and
 * keeping a link back to the owning property. The view flags derive from whether this option is
 * that property's current item.
 */
using static TaxiTabletUniversal.Core.ClientProtocol.Configuration.ListManager;
using MvvmCross.ViewModels;

namespace TaxiTabletUniversal.Core;

public class LocationEventPassengerPropertyItem : MvxNotifyPropertyChanged
{
    public LocationEventPassengerProperty PassengerProperty { get; private set; }
    public ListItem Item { get; set;}

    public LocationEventPassengerPropertyItem(LocationEventPassengerProperty passengerProperty, ListItem item)
    {
        PassengerProperty = passengerProperty;
        Item = item;
    }

    public uint ID => Item.ID;
    public string Name => Item.Name;
    public string Data => Item.Data;
    /// <summary>
    /// Matches by ID rather than by reference, so a different wrapper for the same list entry still
    /// reads as current.
    /// </summary>
    public bool IsCurrent => PassengerProperty.CurrentItem != null && Item.ID == PassengerProperty.CurrentItem.ID;

    public bool IsPropertyVisible => !IsCurrent;

    public bool IsCurrentPropertyVisible => IsCurrent;

    public string FullDescriptionText => $"{Name} - {Data}";

    /// <summary>
    /// Equality uses only the ID, so items from different properties that share an ID compare
    /// equal. Comparing with null or another type gives false unless this ID somehow equals null,
    /// which an unsigned ID never does. GetHashCode uses the ID too, keeping hashing consistent
    /// with Equals.
    /// </summary>
    public override bool Equals(object? obj)
    {
        return ID == (obj as LocationEventPassengerPropertyItem)?.ID;
    }

    public override int GetHashCode()
    {
        return 1213502048 + ID.GetHashCode();
    }
}
