/*
 * Tracks the vehicle's current GPS fix, its map position as a MIF, and which area and rank that
 * position falls in, together with flags for plotting and answering GPS rings. UpdateGpsLocation
 * is the main entry point. It stores the fix and rebuilds the MIF from the existing reference and
 * multiplier. It then looks up the area vector for the new position and calls SetArea or SetRank
 * only when the number or rank state changes, returning whether anything changed. The computed
 * properties read these values against the configured area settings in AppState. Because
 * LocationData is a struct, mutating methods change only the copy they are called on, so a caller
 * must store the updated value back.
 */
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.State
{
    public struct LocationData
    {
        public GPSLocation GpsLocation { get; private set; }
        public MIF Mif { get; private set; }

        public PointF RefLatLon => Mif.RefLatLon;
        public PointI MultLatLon => Mif.MultLatLon;
        public PointI MifXY => Mif.ToPointI();
        /// <summary>
        /// Area and rank numbers use short.MinValue for "none"; the Is-checks below test for
        /// numbers above zero, so zero and negative numbers also count as outside.
        /// </summary>
        public short AreaNumber { get; private set; }
        public short RankNumber { get; private set; }
        public string AreaName { get; private set; }

        /// <summary>
        /// Flags enum: PlotOnly (1) and GPSOnly (2) are separate bits, so PlotAndGps is 3, and the
        /// checks below mask one bit rather than compare whole values.
        /// </summary>
        public enum AreaType
        {
            NoAction = 0,
            PlotOnly = 1,
            GPSOnly = 2,
            PlotAndGps = PlotOnly | GPSOnly
        }
        public AreaType ContainingAreaType { get; private set; }

        /// <summary>
        /// StandardRank is 1 and AutoPlotRank is 2, so ContainingRankType &gt; 0 means inside any
        /// kind of rank.
        /// </summary>
        public enum RankType
        {
            None = 0,
            StandardRank,
            AutoPlotRank
        }
        public RankType ContainingRankType { get; private set; }

        public bool IsInAnArea => AreaNumber > 0;
        public bool IsInARank => RankNumber > 0;
        /// <summary>
        /// The rank takes priority over the area. Rank 12 inside area 5 gives 12, area 5 alone
        /// gives 5, and neither gives 0.
        /// </summary>
        public short AreaRankNumber => IsInARank ? RankNumber : (IsInAnArea ? AreaNumber : (short)0);
        /// <summary>
        /// All three must hold: the position is inside an area, the settings list that area as
        /// plottable, and SetArea has set the PlotOnly bit.
        /// </summary>
        public bool IsInAPlottableArea => IsInAnArea && AppState.ConfigModules.AreaSettings.IsPlottableArea(AreaNumber) && (ContainingAreaType & AreaType.PlotOnly) == AreaType.PlotOnly;
        public bool IsInAPlottableRank => IsInARank && AppState.ConfigModules.AreaSettings.IsPlottableArea(RankNumber) && ContainingRankType > 0;
        /// <summary>
        /// Both GPS-lost checks look up AreaRankNumber, so inside a rank the rank's own setting
        /// decides, and a missing setting gives false.
        /// </summary>
        public bool IsInMaintainPlotWhenGPSLostArea => AppState.ConfigModules.AreaSettings.TryGetAreaSetting(AreaRankNumber, out AreaSetting areaSetting) && areaSetting.IsMaintainPlotOnGPSLost;
        public bool IsInAllowPlotWhenGPSLostArea => AppState.ConfigModules.AreaSettings.TryGetAreaSetting(AreaRankNumber, out AreaSetting areaSetting) && areaSetting.IsAllowPlotOnGPSLost;

        public string AreaNumberText => IsInAnArea ? AppState.Language.Area + " " + AreaNumber : "";
        public string RankNumberText => IsInARank ? AppState.Language.Rank + " " + RankNumber : "";
        /// <summary>
        /// Inside a rank, the rank's settings decide, and the answer is false when the rank has no
        /// setting. Inside an area, only the GPSOnly bit counts; SetArea clears that bit for areas
        /// marked DoNotAnswerGPSRings. Outside both, the answer is false.
        /// </summary>
        public bool IsGpsRingResponsePermitted
        {
            get
            {
                if (IsInARank)
                {
                    return AppState.ConfigModules.AreaSettings.TryGetAreaSetting(RankNumber, out AreaSetting areaSetting) && !areaSetting.DoNotAnswerGPSRings;
                }
                else if (IsInAnArea)
                {
                    return (ContainingAreaType & AreaType.GPSOnly) == AreaType.GPSOnly;
                }

                return false;
            }
        }

        /// <summary>
        /// Places the fix at the reference point, with no area or rank. No area lookup happens
        /// until UpdateGpsLocation is called.
        /// </summary>
        public LocationData(PointF refLatLon, PointI multLatLon)
        {
            GpsLocation = new GPSLocation() { Latitude = refLatLon.Y, Longitude = refLatLon.X };
            Mif = new MIF(GpsLocation, refLatLon, multLatLon);
            AreaNumber = (short.MinValue);
            ContainingAreaType = AreaType.GPSOnly;
            RankNumber = (short.MinValue);
            ContainingRankType = RankType.None;
            AreaName = null;
        }

        /// <summary>
        /// Rebuilds the map conversion from a new reference and multiplier. If the stored fix is
        /// not geo-accurate, it is moved to the new reference point through UpdateGpsLocation,
        /// which also redoes the area and rank lookup. An accurate fix keeps its old area and rank
        /// until the next update.
        /// </summary>
        public void ResetMif(PointF refLatLon, PointI multLatLon)
        {
            Mif = new MIF(GpsLocation, refLatLon, multLatLon);
            if (!GpsLocation.IsGeoAccurate)
            {
                UpdateGpsLocation(new GPSLocation() { Latitude = refLatLon.Y, Longitude = refLatLon.X });
            }
        }

        public bool UpdateGpsLocation(GPSLocation gpsLocation)
        {
            //Get the new Mif position
            GpsLocation = gpsLocation;
            // RefLatLon and MultLatLon are read from the previous Mif before the new one is
            // assigned, so the reference and multiplier carry over unchanged.
            Mif = new MIF(gpsLocation, RefLatLon, MultLatLon);

            // Becomes true whenever SetArea or SetRank runs. Each branch acts only when the number
            // or rank state differs, so repeated fixes in the same place report no change.
            bool hasTrackingChanged = false;

            //Get the area/rank for the position
            if (AppState.ConfigModules.TryGetAreaVector(MifXY, out AreaVector areaVector, false))
            {
                if (areaVector.IsArea)//we're in an area
                {
                    if (areaVector.Number != AreaNumber)
                    {
                        SetArea(areaVector);
                        hasTrackingChanged = true;
                    }

                    // Moving from a rank back into plain area clears the rank, even when the area
                    // number stays the same.
                    if (ContainingRankType != RankType.None)
                    {
                        SetRank(null);
                        hasTrackingChanged = true;
                    }
                }
                else //we're in a rank
                {
                    // A rank sits inside an area, so after the rank is updated a second lookup
                    // finds the containing area. If none is found but an area is still held, that
                    // area is cleared.
                    if (areaVector.Number != RankNumber)
                    {
                        SetRank(areaVector);
                        hasTrackingChanged = true;
                    }

                    //now update the container
                    if (AppState.ConfigModules.TryGetAreaVector(MifXY, out AreaVector containingAreaVector, true))
                    {
                        if (containingAreaVector.Number != AreaNumber)
                        {
                            SetArea(containingAreaVector);
                            hasTrackingChanged = true;
                        }
                    }
                    else if (IsInAnArea)
                    {
                        SetArea(null);
                        hasTrackingChanged = true;
                    }
                }
            }
            else
            {
                // The position is outside every vector. State is cleared only if it differs from
                // the empty state, so repeated fixes with no coverage keep the change flag false.
                if (AreaNumber != short.MinValue || ContainingAreaType != AreaType.GPSOnly || ContainingRankType != RankType.None)
                {
                    SetArea(null);
                    SetRank(null);
                    hasTrackingChanged = true;
                }
            }

            return hasTrackingChanged;
        }

        /// <summary>
        /// Updates the fix timestamp and sets speed to zero but keeps the position. Mif, area and
        /// rank are left unchanged.
        /// </summary>
        public void UpdateGpsTimeOnly(long ticks)
        {
            GPSLocation newPosition = GpsLocation;
            newPosition.Ticks = ticks;
            newPosition.Speed_mps = 0;
            GpsLocation = newPosition;
        }

        /// <summary>
        /// Distance in metres from the current fix to the Mif reference point, taking Y as latitude
        /// and X as longitude, as in the constructor.
        /// </summary>
        public double DistanceFromCityCenter_m()
        {
            return LatLon.GetDistanceMeters(GpsLocation.Latitude, GpsLocation.Longitude, Mif.RefLatLon.Y, Mif.RefLatLon.X);
        }

        /// <summary>
        /// Rebuilds ContainingAreaType from scratch. It starts at GPSOnly (2), adds PlotOnly when
        /// the area is plottable (giving 3), then removes GPSOnly when DoNotAnswerGPSRings is set
        /// (giving 1 or 0). An area with no settings entry stays GPSOnly, and null restores the
        /// empty state.
        /// </summary>
        private void SetArea(AreaVector areaVector)
        {
            if (areaVector != null)
            {
                AreaNumber = areaVector.Number;
                AreaName = areaVector.Name;
                ContainingAreaType = AreaType.GPSOnly;
                if (AppState.ConfigModules.AreaSettings.TryGetAreaSetting(AreaNumber, out AreaSetting areaSetting))
                {
                    if (areaSetting.IsPlottable)
                    {
                        ContainingAreaType |= AreaType.PlotOnly;
                    }

                    if (areaSetting.DoNotAnswerGPSRings)
                    {
                        ContainingAreaType = ContainingAreaType & ~AreaType.GPSOnly;
                    }
                }
            }
            else
            {
                AreaNumber = (short.MinValue);
                AreaName = null;
                ContainingAreaType = AreaType.GPSOnly;
            }

            AppState.Logger.Log("Tracking", $"SetArea: {this.ToString()}", true, "TRACKING", false);
        }

        /// <summary>
        /// A rank with automatic plotting enabled becomes AutoPlotRank and any other rank becomes
        /// StandardRank; null clears the rank.
        /// </summary>
        private void SetRank(AreaVector rankVector)
        {
            if (rankVector != null)
            {
                RankNumber = rankVector.Number;
                ContainingRankType = rankVector.IsAutomaticRankPlotEnabled ? RankType.AutoPlotRank : RankType.StandardRank;
            }
            else
            {
                RankNumber = (short.MinValue);
                ContainingRankType = RankType.None;
            }

            AppState.Logger.Log("Tracking", $"SetRank: {this.ToString()}", true, "TRACKING", false);
        }

        public override string ToString()
        {
            return $"AreaNumber = {AreaNumber}, ContainingAreaType = {ContainingAreaType}, RankNumber = {RankNumber}, ContainingRankType = {ContainingRankType}";
        }
    }
}
