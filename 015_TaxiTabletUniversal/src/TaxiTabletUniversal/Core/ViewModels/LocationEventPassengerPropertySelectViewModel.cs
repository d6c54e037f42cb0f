/*
 * Lets the user pick one item for a single passenger property of a location event. Prepare
 * resolves a parameter struct through job, leg location, passenger info and property name, and
 * closes the page if any step fails. The select command records a choice and drives CanConfirm.
 * Confirm stores that choice as the property's current item and closes the page, while Cancel
 * closes without changing anything. The selection is cleared on every appearance.
 */
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using MvvmCross.Commands;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace TaxiTabletUniversal.Core.ViewModels;

/// <summary>
/// Navigation parameter that locates one passenger property: job number, leg index, passenger info
/// index and property name.
/// </summary>
public struct LocationEventPassengerPropertyParameter
{
    public ulong JobNumber { get; set; }
    public int JobLegIndex { get; set; }
    public uint LocationEventPassengerInfoIndex { get; set; }
    public string LocationEventPassengerPropertyName { get; set; }
}

public class LocationEventPassengerPropertySelectViewModel : BasePageViewModel<LocationEventPassengerPropertyParameter>
{
    /// <summary>
    /// Assigned in Prepare; null when the property name lookup finds nothing.
    /// </summary>
    public LocationEventPassengerProperty? PassengerProperty { get; private set; }

    LocationEventPassengerPropertyItem? _selectedPassengerPropertyItem;
    public LocationEventPassengerPropertyItem? SelectedPassengerPropertyItem
    {
        get { return _selectedPassengerPropertyItem; }
        set
        {
            _selectedPassengerPropertyItem = value;
            RaisePropertyChanged(() => SelectedPassengerPropertyItem);
            RaisePropertyChanged(() => CanConfirm);
        }
    }
    /// <summary>
    /// True only once an item has been picked; the selection setter raises a change for it.
    /// </summary>
    public bool CanConfirm { get { return SelectedPassengerPropertyItem != null; } }


    public LocationEventPassengerPropertySelectViewModel() : base()
    {
            
    }

    public override void ViewAppeared()
    {
        base.ViewAppeared();

        // Clears the choice so a selection from an earlier visit does not carry over.
        SelectedPassengerPropertyItem = null;
    }

    public override void Prepare(LocationEventPassengerPropertyParameter passengerPropertyParameter)
    {
        bool validParameters = false;

        // Abandoned jobs are included in the lookup, so their properties can still be edited.
        if (AppState.Jobs.TryGetJob(passengerPropertyParameter.JobNumber, includeAbandonedJobs: true, out JobData? nullableJob))
        {
            // Takes the first location whose leg index matches; further matches are ignored.
            JobLocation? nullableJobLocation = nullableJob.JobPacket.JobLocations.FirstOrDefault(x => x.JobLegIndex == passengerPropertyParameter.JobLegIndex);
            if(nullableJobLocation is not null)
            {
                // The unsigned index is cast to int for the passenger info lookup.
                LocationEventDynamicPassengerInfo? nullablePassengerInfo = nullableJobLocation.FindPassengerInfo((int)passengerPropertyParameter.LocationEventPassengerInfoIndex);
                if (nullablePassengerInfo is not null)
                {
				    PassengerProperty = nullablePassengerInfo.FindProperty(passengerPropertyParameter.LocationEventPassengerPropertyName);

					if (PassengerProperty is not null)
                    {
                        validParameters = true;
                    }
                }
            }
        }

        if(validParameters == false)
        {
            // The whole parameter struct is logged so the failed lookup can be traced.
            Logger.LogWarning(EventName, "Did not find valid passenger property", new Dictionary<string, object?>() { { "Data", passengerPropertyParameter } });
            AppState.PageNav.CloseCurrentViewAsync(GetType());
        }
    }

    public ICommand SelectPassengerPropertyCommand
    {
        get
        {
            return new MvxCommand<LocationEventPassengerPropertyItem>((LocationEventPassengerPropertyItem selectedPassengerPropertyItem) =>
            {
                SelectedPassengerPropertyItem = selectedPassengerPropertyItem;
            });
        }
    }

    public ICommand ConfirmCommand
    {
        get
        {
            return new MvxCommand(() =>
            {
                // Relies on Prepare having found PassengerProperty; the chosen item is stored as
                // its current item before the page closes.
                PassengerProperty!.CurrentItem = SelectedPassengerPropertyItem;
                AppState.PageNav.CloseCurrentViewAsync(GetType());
            });
        }
    }

    public ICommand CancelCommand
    {
        get
        {
            return new MvxCommand(() =>
            {
                // Closes without touching the property's current item.
                AppState.PageNav.CloseCurrentViewAsync(GetType());
            });
        }
    }
}
