/*
 * Keeps the map's plotting-area view models in a dictionary keyed by area or rank number, built
 * from the area manager's front-to-back data. Map taps go through SelectLocation, which sets the
 * vehicle's selected area or rank. The vehicle's SelectedAreaChanged event then refreshes both the
 * previously selected area and the newly selected one. UpdatePlottingAreas must run before a
 * selection change can find an area. After ClearPlottingAreas, PlottingAreas returns null.
 */
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.ViewModels.Elements;

public class PlottingAreaMapViewModel : MvxViewModel
{
    private readonly MapContentViewModel _MapContentViewModel = new();
    private IReadOnlyDictionary<short, PlottingAreaViewModel> _PlottingAreaDictionary;
    private PlottingAreaViewModel _SelectedPlottingArea;

    public MapContentViewModel MapContentViewModel => _MapContentViewModel;

    /// <summary>
    /// Is null before UpdatePlottingAreas runs and after ClearPlottingAreas.
    /// </summary>
    public IEnumerable<PlottingAreaViewModel> PlottingAreas => _PlottingAreaDictionary?.Values;

    public MvxCommand<LatLon> SelectLocationCommand { get; }

    public PlottingAreaMapViewModel()
    {
        SelectLocationCommand = new MvxCommand<LatLon>(SelectLocation);

        // Subscribes only if a vehicle exists when this is built.
        if (AppState.Vehicle != null)
            AppState.Vehicle.SelectedAreaChanged += Vehicle_SelectedAreaChanged;
    }

    public void UpdatePlottingAreas()
    {
        var frontToBackData = AppState.ConfigModules.AreaManager.FrontToBackAreaData.ToArray();

        var plottingAreaDictionary = new Dictionary<short, PlottingAreaViewModel>();
        // Cleared first, so the selection reference is only set if the selected number is found in
        // the new data.
        _SelectedPlottingArea = null;

        foreach (var data in frontToBackData)
        {
            var isSelected = data.AreaRankNumber == AppState.Vehicle.SelectedAreaRankNumber;
            var plottingArea = new PlottingAreaViewModel(AppState.ConfigModules.AreaManager, data.AreaRankNumber, isSelected);
            // TryAdd keeps the first entry for a duplicate number, so the frontmost data wins. A
            // later duplicate that matches the selection is not made the selected area.
            if (plottingAreaDictionary.TryAdd(plottingArea.Id, plottingArea) && isSelected)
                _SelectedPlottingArea = plottingArea;
        }

        _PlottingAreaDictionary = plottingAreaDictionary;

        RaisePropertyChanged(() => PlottingAreas);
    }

    public void ClearPlottingAreas()
    {
        _PlottingAreaDictionary = null;

        RaisePropertyChanged(() => PlottingAreas);
    }

    public void SelectLocation(LatLon location)
    {
        // Turns the tapped latitude and longitude into an integer grid point, using the location
        // reference and multiplier, so it can be tested against areas.
        var mif = new MIF(location, AppState.Location.RefLatLon, AppState.Location.MultLatLon);
        var mifPointI = mif.ToPointI();
        if (AppState.ConfigModules.AreaManager.TryGetTopmostPlotEnabledAreaOrRank(mifPointI, out var areaVector))
        {
            // if plotting an area or close to the selected rank
            if (areaVector.IsArea || areaVector.IsWithinPlottingDistance(AppState.Location.Current.MifXY))
            {
                AppState.Vehicle.SelectedAreaRankNumber = areaVector.Number;
            }
            // if plotting a rank & not close to the rank
            else
            {
                // For a distant rank, the lookup is repeated with the extra true argument. That
                // result is used if one is found; otherwise the rank hit first is kept.
                if (AppState.ConfigModules.AreaManager.TryGetTopmostPlotEnabledAreaOrRank(mifPointI, out var closestAreaVector, true))
                    AppState.Vehicle.SelectedAreaRankNumber = closestAreaVector.Number;
                else
                    AppState.Vehicle.SelectedAreaRankNumber = areaVector.Number;
            }
        }
        else
        {
            // A tap outside every plot-enabled area or rank sets 0.
            AppState.Vehicle.SelectedAreaRankNumber = 0;
        }
    }

    private void Vehicle_SelectedAreaChanged(object sender, short selectedAreaNumber)
    {
        var currentLocation = AppState.Location.Current.MifXY;

        // Update deselected polygon
        if (_SelectedPlottingArea != null)
        {
            // Runs after the vehicle's selection has changed, so UpdateState recomputes this old
            // area as not selected.
            _SelectedPlottingArea.UpdateState(currentLocation);
        }

        // Update newly selected polygon
        if (_PlottingAreaDictionary != null && _PlottingAreaDictionary.TryGetValue(selectedAreaNumber, out var area))
        {
            _SelectedPlottingArea = area;

            // Update state when selection changes to get correct state
            _SelectedPlottingArea.UpdateState(currentLocation);
        }
    }
}
