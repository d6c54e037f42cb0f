/*
 * Represents one plottable area or rank on the map. Its boundary, plottable boundary and center
 * are looked up from the AreaManager on every read, and are null when the area has no data. Its
 * size is computed once, in the constructor, from the boundary vertices. UpdateState sets a
 * display state from the vehicle's plot status, its selected area, the area settings and the car's
 * distance. It raises StateChanged once whenever the state or the selection flag changes.
 */
using System;
using System.Collections.Generic;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.ViewModels.Elements;

public class PlottingAreaViewModel
{
    private readonly AreaManager _AreaManager;
    private readonly short _Id;
    /// <summary>
    /// Absolute shoelace area of the boundary, in the squared units of its coordinates. It is 0
    /// when the area has no data.
    /// </summary>
    private readonly float _AreaSize;

    private PlottingAreaState _State;
    private bool _IsSelected;

    public short Id => _Id;

    public IReadOnlyList<LatLon> BoundaryPolygonPoints =>
        _AreaManager.TryGetAreaData(_Id, out var areaData) ? areaData.AreaBoundryVerticiesXY : null;

    public IReadOnlyList<LatLon> PlottableBoundaryPoints =>
        _AreaManager.TryGetAreaData(_Id, out var areaData) ? areaData.PlotableBoundaryVerticiesXY : null;

    public LatLon? AreaCenterPoint => _AreaManager.TryGetAreaData(_Id, out var areaData) ? areaData.AreaCenterPoint : null;

    public float AreaSize => _AreaSize;

    public PlottingAreaState State
    {
        get => _State;
        protected set
        {
            if (_State != value)
            {
                _State = value;
                StateChanged?.Invoke(this, new EventArgs());
            }
        }
    }

    public bool IsSelected
    {
        get => _IsSelected;
        set
        {
            if (_IsSelected != value)
            {
                _IsSelected = value;
                StateChanged?.Invoke(this, new EventArgs());
            }
        }
    }

    public event EventHandler StateChanged;

    public PlottingAreaViewModel(AreaManager areaManager, short id, bool isSelected)
    {
        _AreaManager = areaManager;
        _Id = id;

        // Stays Default until the first UpdateState call.
        _State = PlottingAreaState.Default;
        _IsSelected = isSelected;

        if (_AreaManager.TryGetAreaData(_Id, out var areaData))
            _AreaSize = Convert.ToSingle(CalculatePolygonAreaSize(areaData.AreaBoundryVerticiesXY));
        else
            _AreaSize = 0f;
    }

    public void UpdateState(PointI carLocationPointI)
    {
        PlottingAreaState state;
        var isSelected = false;

        // Logic is backwards from first appearance than you'd think.
        // We need to return once we find a match
        // Areas will almost always not match
        // Finally default will pass

        if (Id == AppState.Vehicle.CurrentPlotAreaRankNumber)
        {
            if (AppState.Vehicle.IsUnrestrictiveForwardPlotted || AppState.Vehicle.IsSoonToClearPlotted)
                state = PlottingAreaState.ForwardPlotted;
            else if (AppState.Vehicle.IsWideOfStandardPlot)
                state = PlottingAreaState.WidePlotted;
            else
                state = PlottingAreaState.Plotted;
        }
        else if (Id == AppState.Vehicle.CurrentForwardPlotAreaRankNumber)
        {
            state = PlottingAreaState.ForwardPlotted;
        }
        else if (Id == AppState.Vehicle.SelectedAreaRankNumber)
        {
            isSelected = true;
            // A selected area that can't be plotted shows as Unplottable. One outside plotting
            // distance shows as ForwardPlottable. Otherwise its state depends on the vehicle's
            // plot privilege for it.
            if (!AppState.ConfigModules.AreaSettings.IsPlottableArea(Id))
                state = PlottingAreaState.Unplottable;
            else if (AppState.ConfigModules.IsAreaWithinPlottingDistance(Id, carLocationPointI))
            {
                switch (AppState.Vehicle.GetPlotPrivilegeForArea(Id))
                {
                    case PlotPrivilegeType.OnPenalty:
                    case PlotPrivilegeType.GpsDisconnected:
                    case PlotPrivilegeType.HardwareProhibited:
                    case PlotPrivilegeType.UnavailableOnJob:
                        state = PlottingAreaState.Unplottable;
                        break;

                    case PlotPrivilegeType.SoonToClearPlot:
                        state = PlottingAreaState.ForwardPlottable;
                        break;

                    case PlotPrivilegeType.StandardPlot:
                    case PlotPrivilegeType.UnrestrictedForwardPlot:
                    default:
                        state = PlottingAreaState.Plottable;
                        break;
                }
            }
            else
            {
                state = PlottingAreaState.ForwardPlottable;
            }
        }
        else
        {
            var plotPrivilege = AppState.Vehicle.IsPlotPrivilegeForAreaAffirmative(Id);
            var plottableArea = AppState.ConfigModules.AreaSettings.IsPlottableArea(Id);
            var plotWithinRange = AppState.ConfigModules.IsAreaWithinPlottingDistance(Id, carLocationPointI);
            // An unselected area is highlighted as Plottable only when all three checks pass;
            // otherwise it is Default.
            if (plotPrivilege && plottableArea && plotWithinRange)
            {
                state = PlottingAreaState.Plottable;
            }
            else
            {
                state = PlottingAreaState.Default;
            }
        }

        // Writes the fields directly, not through the setters, so a change to both state and
        // selection raises one event instead of two.
        if (state != State || isSelected != IsSelected)
        {
            _State = state;
            _IsSelected = isSelected;

            StateChanged?.Invoke(this, new EventArgs());
        }
    }

    /// <summary>
    /// An empty array throws when the first point is read, and a null array throws when Length is
    /// read.
    /// </summary>
    private static double CalculatePolygonAreaSize(LatLon[] sourcePolygonPoints)
    {
        var coords = sourcePolygonPoints.Length;

        // Shoelace algorithm
        // Adapted from https://www.wikihow.com/Find-the-Area-of-a-Polygon
        var points = new LatLon[coords + 1]; // One additional for wraparound addition
        sourcePolygonPoints.CopyTo(points, 0);
        points[coords] = sourcePolygonPoints[0]; // Wrap around addition

        var area = 0d;
        for (var i = 0; i < coords; i++)
        {
            // Trapezoid form of the shoelace sum. For the unit square (0,0),(0,1),(1,1),(1,0) as
            // (Lat,Lon), the four terms are 0, 1, 0 and 0, so the area is 1.
            area += (points[i + 1].Lat - points[i].Lat) * (points[i + 1].Lon + points[i].Lon) / 2.0;
        }

        // The sign depends on the winding direction of the vertices, so the absolute value is
        // taken.
        area = Math.Abs(area);

        return area;
    }

    /// <summary>
    /// Default is the initial state, and the state UpdateState gives an unselected area that can't
    /// be plotted.
    /// </summary>
    public enum PlottingAreaState
    {
        Default,
        Plotted,
        ForwardPlotted,
        WidePlotted,
        Plottable,
        ForwardPlottable,
        Unplottable
    }
}
