/*
 * Holds one passenger group's state for a job location. A list of named properties (Riders, Fare
 * Type, Mobility Type, Passenger Type) supplies the selections and data strings that decide
 * whether the group shares the fare, uses a deductible or rides free. Those flags choose both the
 * display text and which of the received or free fare views is shown. Cent amounts are set from
 * outside and only formatted here, using the app's current culture. The commands open a
 * property-selection page addressed by job number, leg index and IndexNumber. ToStream writes the
 * four default values behind a length header.
 */
using System.Drawing;
using System.IO;
using System.Linq.Expressions;
using TaxiTabletUniversal.Core.ClientProtocol;
using static TaxiTabletUniversal.Core.ClientProtocol.Configuration.ListManager;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.ViewModels;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using System.Windows.Input;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core;

public class LocationEventDynamicPassengerInfo(JobLocation jobLocation) : MvxNotifyPropertyChanged
{
    public JobLocation JobLocation { get; private set; } = jobLocation;

    public uint IndexNumber { get; set; }
    public int DefaultPassengerType { get; set; }
    public int DefaultMobilityType { get; set; }
    public int DefaultFareType { get; set; }
    public int DefaultRidersCount { get; set; }

    /// <summary>
    /// Proxies the Riders property's current item. The != test compares references, because the
    /// item class overrides Equals but not the operator, so assigning a different instance with the
    /// same ID still replaces the selection and raises the notification.
    /// </summary>
    public LocationEventPassengerPropertyItem? SelectedRiders
    {
        get { return Riders.CurrentItem; }
        set
        {
            if (value != Riders.CurrentItem)
            {
                Riders.CurrentItem = value;
                RaisePropertyChanged(() => SelectedRiders);
            }
        }
    }



    /// <summary>
    /// Passenger counts are locked whenever the Mobility Type data is "Yes", meaning the deductible
    /// is worked out in the car.
    /// </summary>
    public bool CanChangePassengers => !CalculateDeductibleInCar;

    public int FarePerPassenger_cents { get; set; }
    public int TotalDue_cents { get; set; }

    private int _totaReceived_cents;
    /// <summary>
    /// The setter raises both notifications on every assignment, even an unchanged value, because
    /// PaidFareTotalText is derived from this amount.
    /// </summary>
    public int TotaReceived_cents
    {
        get { return _totaReceived_cents; }
        set
        {
            _totaReceived_cents = value;
            RaisePropertyChanged(()=>TotaReceived_cents);
            RaisePropertyChanged(()=> PaidFareTotalText);
    }
    }
    public int DeductiblePerPassenger_cents { get; set; }

    public List<LocationEventPassengerPropertyItem> AvailableRiderList => Riders.Items;

    /// <summary>
    /// Looked up by exact, case-sensitive name. FindProperty returns the first match, so a
    /// duplicate name is shadowed, and it returns null when the name is absent.
    /// </summary>
    public List<LocationEventPassengerProperty> Properties { get; } = new();
    public LocationEventPassengerProperty? Riders => FindProperty("Riders");
    public LocationEventPassengerProperty FareType => FindProperty("Fare Type");
    public LocationEventPassengerProperty MobilityType => FindProperty("Mobility Type");
    public LocationEventPassengerProperty PassengerType => FindProperty("Passenger Type");
    /// <summary>
    /// Returns -1 when there is no Riders property or nothing is selected. Otherwise it returns the
    /// selected item's unsigned ID cast to int, so a selected ID of 3 gives 3.
    /// </summary>
    public int RidersAsInt
    {
        get
        {
            int riderCount = -1;
            if (Riders != null && Riders.CurrentItem != null)
                riderCount = (int)Riders.CurrentItem.ID;
            return riderCount;
        }
    }

    /// <summary>
    /// Only the start of the Passenger Type data is checked, ignoring case. For example "Yes|No"
    /// and "yesterday" both count as included, and null data does not.
    /// </summary>
    public bool IncludeInFareSplit
    {
        get
        {
            bool include = PassengerType != null && PassengerType.Data != null && PassengerType.Data.StartsWith("Yes", StringComparison.OrdinalIgnoreCase);
            return include;
        }
    }

    /// <summary>
    /// Reads the second '|'-separated field of the Passenger Type data. For example "Yes|yes" gives
    /// true, while "Yes" alone has one field and gives false.
    /// </summary>
    public bool UseDeductible
    {
        get
        {
            bool useDeductible = false;
            if (PassengerType != null && PassengerType.Data != null)
            {
                var typesArray = PassengerType.Data.Split('|');
                if (typesArray.Length > 1)
                {
                    useDeductible = string.Compare(typesArray[1], "Yes", StringComparison.OrdinalIgnoreCase) == 0;
                }
            }
            return useDeductible;
        }
    }

    /// <summary>
    /// The whole Mobility Type data must equal "Yes", ignoring case. Null data compares unequal, so
    /// it gives false.
    /// </summary>
    public bool CalculateDeductibleInCar => MobilityType != null && string.Compare(MobilityType.Data, "Yes", StringComparison.OrdinalIgnoreCase) == 0;

    public LocationEventPassengerProperty? FindProperty(string propertyName)
    {
        return Properties.FirstOrDefault(x => x.Name == propertyName);
    }

    public ICommand ClickFareTypeCommand
    {
        get
        {
            return new MvxCommand(() =>
            {
                AppState.PageNav.NavigateAsync<LocationEventPassengerPropertySelectViewModel,
                    LocationEventPassengerPropertyParameter>(new LocationEventPassengerPropertyParameter
                    {
                        JobNumber = JobLocation.JobData.JobNumber,
                        JobLegIndex = JobLocation.JobLegIndex,
                        LocationEventPassengerInfoIndex = IndexNumber,
                        LocationEventPassengerPropertyName = "Fare Type"
                    });
            });
        }
    }
    public string PaidFareTotalText
    {
        get
        {
            // A negative received total is shown as a zero amount rather than a negative one.
            return (TotaReceived_cents >=0) ? Money.CentsToCurrencyString(TotaReceived_cents, AppState.CurrentCulture) :  Money.CentsToCurrencyString(0,AppState.CurrentCulture);
        }
    }

    public string PassengerTypeText => PassengerType.Value;
    /// <summary>
    /// The first line is always the passenger type name. Every branch then dereferences the
    /// selected Riders item, so a rider selection must exist before this is read. For example, an
    /// included group with no deductible, two riders and 1250 cents gives "Type", then the
    /// full-fare label, then "2 X 12.50" in the current currency format. A deductible collected in
    /// the car shows DeductiblePerPassenger_cents instead. Every other deductible or excluded case
    /// ends with the free label.
    /// </summary>
    public string CalculatedFarePerPassengerTypeText
    {
        get
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(PassengerType.Value);
            stringBuilder.Append("\n");
            if (IncludeInFareSplit)
            {
                if (UseDeductible)
                {
                    if (!string.IsNullOrEmpty(DeductibleName))
                    {
                        if (CalculateDeductibleInCar)
                        {
                            stringBuilder.Append(DeductibleName);
                            stringBuilder.Append("\n");
                            stringBuilder.Append(Riders.CurrentItem.Name).Append(" X ");
                            stringBuilder.Append(Money.CentsToCurrencyString(DeductiblePerPassenger_cents,AppState.CurrentCulture));
                        }
                        else
                        {
                            stringBuilder.Append(DeductibleName);
                            stringBuilder.Append("\n");
                            stringBuilder.Append(Riders.CurrentItem.Name).Append(" X ");
                            stringBuilder.Append(AppState.Language.Free);
                        }
                    }
                    else if (!string.IsNullOrEmpty(MobilityType.Value))
                    {
                        stringBuilder.Append(MobilityType.Value);
                        stringBuilder.Append("\n");
                        stringBuilder.Append(Riders.CurrentItem.Name).Append(" X ");
                        stringBuilder.Append(AppState.Language.Free);
                    }
                    else
                    {
                        stringBuilder.Append(Riders.CurrentItem.Name).Append(" X ");
                        stringBuilder.Append(AppState.Language.Free);
                    }
                }
                else
                {
                    stringBuilder.Append(AppState.Language.Full_Fare);
                    stringBuilder.Append("\n");
                    stringBuilder.Append(Riders.CurrentItem.Name).Append(" X ");
                    stringBuilder.Append(Money.CentsToCurrencyString(FarePerPassenger_cents, AppState.CurrentCulture));
                }
            }
            else
            {
                stringBuilder.Append(Riders.CurrentItem.Name).Append(" X ");
                stringBuilder.Append(AppState.Language.Free);
            }

            return stringBuilder.ToString();
        }
    }
    public string TotalAmountDueText
    {
        get
        {
            return Money.CentsToCurrencyString(TotalDue_cents, AppState.CurrentCulture);
        }
    }
    /// <summary>
    /// The button text stays in the critical alert colour until a fare type item is selected.
    /// </summary>
    public Color FareTypeButtonTextColor
    {
        get
        {
            if (FareType.CurrentItem == null)
            {
                return BaseViewModel.Color_AlertCritical;
            }
            return BaseViewModel.Color_White;
        }
    }

    /// <summary>
    /// Sends the same parameters as ClickFareTypeCommand, including the "Fare Type" property name.
    /// </summary>
    public ICommand ClickSelectExtrasCommand
    {
        get
        {
            return new MvxCommand(() =>
            {
                AppState.PageNav.NavigateAsync<LocationEventPassengerPropertySelectViewModel,
                    LocationEventPassengerPropertyParameter>(new LocationEventPassengerPropertyParameter
                    {
                        JobNumber = JobLocation.JobData.JobNumber,
                        JobLegIndex = JobLocation.JobLegIndex,
                        LocationEventPassengerInfoIndex = IndexNumber,
                        LocationEventPassengerPropertyName = "Fare Type"
                    });
            });
        }
    }
     /// <summary>
     /// Mirrors the money branches of CalculatedFarePerPassengerTypeText. It is true for an
     /// included group that pays full fare or has its deductible collected in the car, and
     /// ShowFreeFare covers every other case.
     /// </summary>
     public bool ShowReceivedFare => IncludeInFareSplit && (!UseDeductible || CalculateDeductibleInCar);

    public bool ShowFreeFare => !ShowReceivedFare;
    public string FreeText => AppState.Language.Free;
    public bool IsSelected { get; set; }
    public string DeductibleName { get; internal set; }

    /// <summary>
    /// Builds the payload in a scratch buffer first so its length is known before the header is
    /// written to the target stream. Each default is cast to a byte, so only the low eight bits
    /// survive; for example 300 is written as 44. The payload is always four bytes, so the
    /// MoreFlags header is built from a length of 4.
    /// </summary>
    internal void ToStream(MemoryStream stream)
    {
        // Write any information that might be required.
        using (MemoryStream memoryStream = new())
        {
            memoryStream.WriteByte((byte)DefaultPassengerType);
            memoryStream.WriteByte((byte)DefaultMobilityType);
            memoryStream.WriteByte((byte)DefaultFareType);
            memoryStream.WriteByte((byte)DefaultRidersCount);
            var packetData = memoryStream.ToArray();
            var moreFlags = new MoreFlags((uint)packetData.Length);
            moreFlags.ToStream(stream);
            stream.Write(packetData, 0, packetData.Length);
        }
    }
}
