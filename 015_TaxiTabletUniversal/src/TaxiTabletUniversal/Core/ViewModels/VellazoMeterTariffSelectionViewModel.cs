/*
 * Lets the driver pick a meter tariff from the list that AppState.VellazoMeter currently offers.
 * Selecting a tariff stores it and refreshes CanConfirm. Confirming sends the tariff number to the
 * devices layer and then closes the view, while cancelling just closes it.
 */
namespace TaxiTabletUniversal.Core.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Input;
    using MvvmCross.Commands;
    using TaxiTabletUniversal.Core.Entities;

    /// <summary>
    /// Defines the <see cref="VellazoMeterTariffSelectionViewModel" />
    /// </summary>
    public class VellazoMeterTariffSelectionViewModel : BasePageViewModel
    {
        private MeterTariff _selectedTariff;

        /// <summary>
        /// Gets the Tariffs
        /// </summary>
        public IList<MeterTariff> Tariffs => AppState.VellazoMeter.AvailableTariffs;
        /// <summary>
        /// Gets a value indicating whether CanConfirm
        /// </summary>
        public bool CanConfirm => SelectedTariff != null;
        public MeterTariff SelectedTariff
        {
            get
            {
                return _selectedTariff;
            }
            set
            {
                _selectedTariff = value;
                // CanConfirm is raised too, because it depends on whether a tariff is selected.
                RaisePropertyChanged(() => SelectedTariff);
                RaisePropertyChanged(() => CanConfirm);
            }
        }
        /// <summary>
        /// Gets the SelectTariffCommand
        /// </summary>
        public ICommand SelectTariffCommand
        {
            get
            {
                return new MvxCommand<MeterTariff>(selectedTariff => {
                    SelectedTariff = selectedTariff;
                });
            }
        }

        /// <summary>
        /// Gets the ConfirmCommand
        /// </summary>
        public ICommand ConfirmCommand
        {
            get
            {
                return new MvxCommand(() => {
                    // A tariff is only sent when one is selected and its number text is non-empty.
                    // The text is parsed as an integer, so "3" is sent as 3.
                    if (_selectedTariff != null) {
                        if (!String.IsNullOrEmpty(_selectedTariff?.TariffNumberText)) {
                            AppState.Devices.SetTariff(Int32.Parse(_selectedTariff.TariffNumberText));
                        }
                    }
                    // The view closes whether or not a tariff was sent, and the close task is not
                    // awaited.
                    AppState.PageNav.CloseCurrentViewAsync(GetType());
                });
            }
        }

        /// <summary>
        /// Gets the CancelCommand
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    AppState.PageNav.CloseCurrentViewAsync(GetType());
                });
            }
        }
    }
}
