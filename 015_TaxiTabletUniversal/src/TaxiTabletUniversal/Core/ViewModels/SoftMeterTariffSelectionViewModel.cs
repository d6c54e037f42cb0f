/*
 * Lets the driver pick a soft meter tariff and start the meter with it. Choosing a tariff only
 * stores it. Confirm closes the view and, if a tariff is chosen, may set billing off from the
 * current job before starting the meter. Cancel just closes the view.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using System.Collections.ObjectModel;
using System.Windows.Input;

using TaxiTabletUniversal.Core.Entities;
using TaxiTabletUniversal.Core.State;

namespace TaxiTabletUniversal.Core.ViewModels;

/// <summary>
/// The View Model for the meter tariff selection view.
/// </summary>
public class SoftMeterTariffSelectionViewModel : BasePageViewModel
{
    #region Presentation Properties

    SoftMeterTariff _selectedTariff;
    public SoftMeterTariff SelectedTariff
    {
        get => _selectedTariff;
        set
        {
            // The setter raises both notifications even when the value is unchanged, because
            // CanConfirm is derived from SelectedTariff.
            _selectedTariff = value;
            RaisePropertyChanged(() => SelectedTariff);
            RaisePropertyChanged(() => CanConfirm);
        }
    }

    public string SelectMeterTariffText => AppState.Language.Select_Meter_Tariff;
    /// <summary>
    /// Each read wraps AvailableTariffs in a new read-only collection.
    /// </summary>
    public ReadOnlyCollection<SoftMeterTariff> Tariffs => new(AppState.SoftMeter.AvailableTariffs);

    public bool CanConfirm => SelectedTariff != null;

    #endregion Presentation Properties

    public SoftMeterTariffSelectionViewModel() : base() { }

    public override void Prepare()
    {
        base.Prepare();
        // Clearing here keeps an earlier selection from carrying over and starts CanConfirm as
        // false.
        SelectedTariff = null;
    }

    public ICommand SelectTariffCommand => new RelayCommand<SoftMeterTariff>(SelectTariffCommandImpl);
    private void SelectTariffCommandImpl(SoftMeterTariff selectedTariff)
    {
        SelectedTariff = selectedTariff;
    }

    public ICommand ConfirmCommand => new RelayCommand(ConfirmCommandImplAsync);
    private async void ConfirmCommandImplAsync()
    {
        // The close is not awaited, so the meter starts without waiting for it.
        AppState.PageNav.CloseCurrentViewAsync(GetType());

        if (_selectedTariff is not null)
        {
            // Set billing off forr Operator Override WA
            if (AppState.Jobs.TryGetCurrentJob(out JobData jobData) && !jobData.IsMeterStarted)
            {
                AppState.SoftMeter.IsBillingOff = jobData.JobPacket.StartSoftmeterWithoutCharge;
            }

            AppState.SoftMeter.MeterOn(_selectedTariff, wasManuallySelected: true);
        }
    }

    public ICommand CancelCommand => new RelayCommand(CancelCommandImplAsync);
    private async void CancelCommandImplAsync()
    {
        AppState.PageNav.CloseCurrentViewAsync(GetType());
    }
}
