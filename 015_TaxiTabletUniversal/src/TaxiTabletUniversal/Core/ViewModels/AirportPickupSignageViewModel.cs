/*
 * Shows the passenger name passed in through the navigation parameter, and removes the page from
 * the back stack on close.
 */
using System.Windows.Input;
using MvvmCross.Commands;

namespace TaxiTabletUniversal.Core.ViewModels
{
    /// <summary>
    /// Full-screen sign with the passenger's name for an airport pickup; closed with Close.
    /// </summary>
    public class AirportPickupSignageViewModel : BasePageViewModel<AirportPickupParameter>
    {
        private string _DisplayName = "";

        public string DisplayName
        {
            get => _DisplayName;
            private set
            {
                // A null name shows as an empty sign rather than failing the binding.
                _DisplayName = value ?? "";
                RaisePropertyChanged(() => DisplayName);
            }
        }

        public override void Prepare(AirportPickupParameter parameter)
        {
            DisplayName = parameter.DisplayName;
        }

        public ICommand CloseSignageCommand => new MvxCommand(() =>
        {
            AppState.PageNav.RemoveAllInstancesFromBackStackAsync(GetType());
        });
    }
}
