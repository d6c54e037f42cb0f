/*
 * Wraps one TollEvent for a list row and lets the user switch it on or off, with amounts formatted
 * in the app's current culture.
 */
using MvvmCross.ViewModels;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Tolls;

namespace TaxiTabletUniversal.Core.ViewModels
{
    public class TollEventViewModel : MvxViewModel
    {
        TollEvent tollEvent;
        public TollEventViewModel(TollEvent te)
        {
            tollEvent = te;
        }

        public string CurrencySymbol
        {
            get => AppState.CurrentCulture.NumberFormat.CurrencySymbol;
        }

        public string ExtraPriceFormated
        {
            get => Money.CentsToCurrencyString(tollEvent.ExtraPriceCents, AppState.CurrentCulture, true);
        }

        public string TollGantryName { get => tollEvent.TollGantry.Name; }

        public bool TollsEnabled
        {
            get => tollEvent.IsEnabled;
            set
            {
                // Recalculates tolls only on a real change, so binding the same value again
                // triggers no recalculation.
                if (tollEvent.IsEnabled != value)
                {
                    tollEvent.IsEnabled = value;
                    AppState.Jobs.RecalculateTolls(tollEvent);
                }
            }
        }
        public bool TollsEnabledReadonly
        {
            get => tollEvent.IsEnabled;
            // The setter discards any value, so a two-way binding can show the state but cannot
            // change it.
            set { }
        }
    }
}
