/*
 * Tracks a vehicle's latest GPS fix together with its MIF projection against a reference point and
 * multipliers, and the area and rank that projection falls in. UpdateGpsLocation rebuilds the
 * projection, looks up area vectors at the projected point, and calls SetArea and SetRank, which
 * copy number, name and type flags derived from the configured area settings. The read-only
 * properties then answer plotting and GPS-ring questions from those stored fields plus the shared
 * area settings in AppState. Int16.MinValue marks no area or no rank.
 */
using System;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core;

/// <summary>
/// A mutable struct: its update methods change only the instance they run on, so calling them on a
/// copy, such as a value returned by a property, leaves the original unchanged.
/// </summary>
public struct LocationData
{
    public GPSLocation GpsLocation { get; private set; }
    public MIF Mif { get; private set; }
    public PointF RefLatLon { get { return Mif.RefLatLon; } }
    public PointI MultLatLon { get { return Mif.MultLatLon; } }
    public PointI MifXY { get { return Mif.ToPointI(); } }
    public short AreaNumber { get; private set; }
    public short RankNumber { get; private set; }
    public string AreaName { get; private set; }
    public AreaType ContainingAreaType { get; private set; }
    public RankType ContainingRankType { get; private set; }

    /// <summary>
    /// Only positive numbers count, so the Int16.MinValue sentinel and zero both read as outside an
    /// area.
    /// </summary>
    public bool IsInAnArea { get { return AreaNumber > 0; } }
    public bool IsInARank { get { return RankNumber > 0; } }
    /// <summary>
    /// A rank takes precedence over the area containing it; with neither the result is 0.
    /// </summary>
    public short AreaRankNumber { get { return IsInARank ? RankNumber : (IsInAnArea ? AreaNumber : (short)0); } }
    /// <summary>
    /// Is InAnArea and is Area is Plottable and ContainingAreaType has the bit flag for PlotFlag set.
    /// </summary>
    public bool IsInAPlottableArea
    {
        // The PlotOnly bit is set by SetArea only when the area's setting says plottable, so this
        // is false for an area with no setting.
        get { return IsInAnArea && AppState.ConfigModules.AreaSettings.IsPlottableArea(AreaNumber) && (ContainingAreaType & AreaType.PlotOnly) == AreaType.PlotOnly; }
    }

    public bool IsInAPlottableRank
    {
        // The rank type is None only after SetRank(null), so any rank found by a lookup passes
        // this part of the test.
        get { return IsInARank && AppState.ConfigModules.AreaSettings.IsPlottableArea(RankNumber) && ContainingRankType != RankType.None; }
    }

    public bool IsInMaintainPlotWhenGPSLostArea
    {
        get
        {
            // Looks up the rank if there is one, otherwise the area, otherwise number 0; a missing
            // setting gives false.
            return AppState.ConfigModules.AreaSettings.TryGetAreaSetting(AreaRankNumber, out var areaSetting) && areaSetting.IsMaintainPlotOnGPSLost;
        }
    }

    public bool IsInAllowPlotWhenGPSLostArea
    {
        get
        {
            return AppState.ConfigModules.AreaSettings.TryGetAreaSetting(AreaRankNumber, out var areaSetting) && areaSetting.IsAllowPlotOnGPSLost;
        }
    }

    public string AreaNumberText
    {
        get { return IsInAnArea ? AppState.Language.Area + " " + AreaNumber : ""; }
    }
    public string RankNumberText
    {
        get { return IsInARank ? AppState.Language.Rank + " " + RankNumber : ""; }
    }

    /// <summary>
    /// true if in a rank and rank has no "don't respond to gps calls" flag, or in a rank and not rank, and has "only respond to gps calls" flag.
    /// </summary>
    public bool IsGpsRingResponsePermitted
    {
        get 
        {
            if (IsInARank)
            {
                // Inside a rank, ringing is allowed only when a setting exists and does not forbid
                // GPS rings.
                return AppState.ConfigModules.AreaSettings.TryGetAreaSetting(RankNumber, out var areaSetting) && !areaSetting.DoNotAnswerGPSRings;
            }
            else
            {
                // Outside a rank, SetArea keeps the GPSOnly bit unless the area's setting has
                // DoNotAnswerGPSRings, so an area without a setting permits rings.
                return IsInAnArea && (ContainingAreaType & AreaType.GPSOnly) == AreaType.GPSOnly;
            }
        }
    }

    /// <summary>
    /// Starts at the reference point with no area or rank; nothing is looked up until
    /// UpdateGpsLocation is called.
    /// </summary>
    public LocationData(PointF refLatLon, PointI multLatLon)
    {
        GpsLocation = new GPSLocation() { Latitude = refLatLon.Y, Longitude = refLatLon.X };
        Mif = new MIF(GpsLocation, refLatLon, multLatLon);
        AreaNumber = Int16.MinValue;
        ContainingAreaType = AreaType.GPSOnly;
        RankNumber = Int16.MinValue;
        ContainingRankType = RankType.None;
        AreaName = null;
    }

    public void ResetMif(PointF refLatLon, PointI multLatLon)
    {
        // Mif must be replaced first, because UpdateGpsLocation reads RefLatLon and MultLatLon
        // back from it and would otherwise keep the old reference.
        Mif = new MIF(GpsLocation, refLatLon, multLatLon);
        if (GpsLocation.IsGeoAccurate is false)
        {
            UpdateGpsLocation(new GPSLocation() { Latitude = refLatLon.Y, Longitude = refLatLon.X });
        }
    }

    public bool UpdateGpsLocation(GPSLocation gpsLocation)
    {
        GpsLocation = gpsLocation;
        Mif = new MIF(gpsLocation, RefLatLon, MultLatLon);
        bool Updated = false;
        // The first lookup includes area-only vectors; a match is either an area or a rank.
        if (AppState.ConfigModules.TryGetAreaVector(MifXY, out var newAreaVector, excludeAreaOnlyVectors: false))
        {
            if (newAreaVector.IsArea)
            {
                if (newAreaVector.Number != AreaNumber)
                {
                    SetArea(newAreaVector);
                    Updated = true;
                }
                if (ContainingRankType != RankType.None)
                {
                    SetRank(null);
                    Updated = true;
                }
            }
            else
            {
                if (newAreaVector.Number != RankNumber)
                {
                    SetRank(newAreaVector);
                    Updated = true;
                }
                // Inside a rank, a second lookup with area-only vectors excluded supplies the
                // area; if it finds nothing, any area held is cleared.
                if (AppState.ConfigModules.TryGetAreaVector(MifXY, out var rankAreaVector, excludeAreaOnlyVectors: true))
                {
                    if (rankAreaVector.Number != AreaNumber)
                    {
                        SetArea(rankAreaVector);
                        Updated = true;
                    }
                }
                else if (IsInAnArea)
                {
                    SetArea(null);
                    Updated = true;
                }
            }
        }
        else
        {
            // No vector at all: area and rank are cleared only if some field differs from its
            // default, so a repeated miss reports no change.
            if (ContainingAreaType != AreaType.GPSOnly || ContainingRankType != RankType.None || AreaNumber != Int16.MinValue)
            {
                SetArea(null);
                SetRank(null);
                Updated = true;
            }
        }
        // True when the area or rank changed, false when the new fix left them as they were.
        return Updated;
    }

    public void UpdateGpsTimeOnly(long ticks)
    {
        // Changes only the time and zeroes the speed; position, projection and area stay as they
        // were.
        var gpsLocation = GpsLocation;
        gpsLocation.Ticks = ticks;
        gpsLocation.Speed_mps = 0;
        GpsLocation = gpsLocation;
    }

    public double DistanceFromCityCenter_m()
    {
        // Distance in metres from the current fix to the projection's reference point.
        return LatLon.GetDistanceMeters(GpsLocation.Latitude, GpsLocation.Longitude, Mif.RefLatLon.Y, Mif.RefLatLon.X);
    }

    void SetArea(AreaVector areaVector)
    {
        if (areaVector is not null)
        {
            AreaNumber = areaVector.Number;
            AreaName = areaVector.Name;
            // Flags start as GPSOnly: a plottable setting adds PlotOnly, giving PlotAndGps (3),
            // and DoNotAnswerGPSRings removes GPSOnly, giving PlotOnly (1) or NoAction (0).
            ContainingAreaType = AreaType.GPSOnly;
            if (AppState.ConfigModules.AreaSettings.TryGetAreaSetting(AreaNumber, out var areaSetting))
            {
                if (areaSetting.IsPlottable)
                {
                    ContainingAreaType |= AreaType.PlotOnly;
                }
                if (areaSetting.DoNotAnswerGPSRings)
                {
                    ContainingAreaType &= ~AreaType.GPSOnly;
                }
            }
        }
        else
        {
            AreaNumber = Int16.MinValue;
            AreaName = null;
            ContainingAreaType = AreaType.GPSOnly;
        }
        Logger.LogInformation("Tracking", $"SetArea: {ToString()}", LogPriority.Debug);
    }

    void SetRank(AreaVector rankVector)
    {
        if (rankVector is not null)
        {
            RankNumber = rankVector.Number;
            // The rank type records only whether automatic rank plotting is enabled; SetRank keeps
            // no rank name.
            ContainingRankType = rankVector.IsAutomaticRankPlotEnabled ? RankType.AutoPlotRank : RankType.StandardRank;
        }
        else
        {
            RankNumber = Int16.MinValue;
            ContainingRankType = RankType.None;
        }
        Logger.LogInformation("Tracking", $"SetRank: {ToString()}", LogPriority.Debug);
    }

    public override string ToString()
    {
        return $"AreaNumber = {AreaNumber}, ContainingAreaType = {ContainingAreaType}, RankNumber = {RankNumber}, ContainingRankType = {ContainingRankType}";
    }

    /// <summary>
    /// Values are combined and tested as bits, and PlotAndGps is the union of the two single flags.
    /// </summary>
    public enum AreaType
    {
        NoAction = 0,
        PlotOnly = 1,
        GPSOnly = 2,
        PlotAndGps = PlotOnly | GPSOnly
    }
    public enum RankType
    {
        None = 0,
        StandardRank = 1,
        AutoPlotRank = 2,
    }
}
