/*
 * Wraps one plot response for an area or rank. At construction it resolves the area's geometry
 * from the area manager and derives a single plot type from the response's flags. Most properties
 * read straight through to the response, and PositionForFleet also writes back to it. Geometry
 * checks delegate to the area vector and return false when no area was found, while the text
 * properties fall back to the bare area number.
 */
using System;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ClientProtocol.Payload;
using TaxiTabletUniversal.Core.State;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core
{
    public class PlotData : IAreaData
    {
        private readonly PlotResponse _PlotResponse;

        public AreaVector PlotAreaVector { get; private set; } 

        /// <summary>
        /// Standard and Plot are aliases of StandardPlot. Formatting a value that has aliases, as
        /// ToString does, may print any of the three names.
        /// </summary>
        public enum PlotTypeEnum
        {
            StandardPlot,
            PlottedOnApproach,
            WideOnApproach,
            PriorityPlot,
            SoonToClear,
            UnrestrictiveForwardPlot,
            // Other names callers use for a standard plot.
            Standard = StandardPlot,
            Plot = StandardPlot
        }

        public PlotTypeEnum PlotType { get; private set; }
        
        public bool IsStandardPlot => PlotType == PlotTypeEnum.StandardPlot;

        public bool IsSoonToClear => PlotType == PlotTypeEnum.SoonToClear;
        public bool IsUnrestrictiveForwardPlot => PlotType == PlotTypeEnum.UnrestrictiveForwardPlot;

        /// <summary>
        /// Read from the response flag, so it can be true even when PlotType is SoonToClear or
        /// UnrestrictiveForwardPlot, which take precedence in the constructor.
        /// </summary>
        public bool IsPriorityPlot => _PlotResponse.PriorityPlot;

        public bool IsRank => _PlotResponse.IsRank;

        public short AreaRankNumber => _PlotResponse.AreaNumber;

        /// <summary>
        /// Setting this writes into the wrapped response object.
        /// </summary>
        public int PositionForFleet { get => _PlotResponse.PositionForFleet;
            set => _PlotResponse.PositionForFleet = value; }

        public bool HasCarsInFront => _PlotResponse.HasCarsInFront;

        public bool DisplayVehicleNumbersCarsInFront => _PlotResponse.DisplayVehicleNumbers;
        public bool DisplayVehicleConditionsCarsInFront => _PlotResponse.DisplayVehicleConditions;

        public string AreaRankText => IsRank ? AppState.Language.Rank : AppState.Language.Area;

        public string AreaRankNumberText => AreaRankText + ' ' + _PlotResponse.AreaNumber;


        /// <summary>
        /// Falls back to the bare area number when the area manager had no vector for it.
        /// </summary>
        public string NumberAndNameText => PlotAreaVector != null ? PlotAreaVector.NumberAndName : _PlotResponse.AreaNumber.ToString();

        public string AreaRankNumberAndNameText => AreaRankText + " " + NumberAndNameText;


        /// <summary>
        /// Example: position 3 on a priority plot gives "#3*", and position 3 otherwise gives "#3".
        /// Zero or a negative position gives an empty string.
        /// </summary>
        public string PositionText
        {
            get
            {
                const string asterisk = "*";
                const string format = "#{0}";
                string positionText = PositionForFleet > 0
                    ? string.Format(format, PositionForFleet) +
                      (_PlotResponse.PriorityPlot ? asterisk : string.Empty)
                    : string.Empty;
                return positionText;
            }
        }

        /// <summary>
        /// Each geometry check is false when the area vector is missing.
        /// </summary>
        public bool IsInside(PointI pointI) => PlotAreaVector != null && PlotAreaVector.IsInside(pointI);
        public bool IsWithinPlottingDistance(PointI pointI) =>
            PlotAreaVector != null && PlotAreaVector.IsWithinPlottingDistance(pointI);

        public bool IsOutsideAreaExitThreshold(PointI pointI) =>
            PlotAreaVector != null && PlotAreaVector.IsOutsideAreaExitThreshold(pointI);

        public PlotData(PlotResponse plotResponse)
        {
            _PlotResponse = plotResponse;
            // The area vector is looked up once, here, by the response's area number.
            PlotAreaVector = AppState.ConfigModules.AreaManager[plotResponse.AreaNumber];

            // Flags are checked in precedence order: SoonToClear, UnrestrictiveForwardPlot,
            // PriorityPlot, then PlottedOnApproach and WideOnApproach, with StandardPlot when none
            // is set. The first true flag decides.
            if (_PlotResponse.SoonToClear)
            {
                PlotType = PlotTypeEnum.SoonToClear;
                return;
            }

            if (_PlotResponse.UnrestrictiveForwardPlot)
            {
                PlotType = PlotTypeEnum.UnrestrictiveForwardPlot;
                return;
            }

            if (_PlotResponse.PriorityPlot)
            {
                PlotType = PlotTypeEnum.PriorityPlot;
                return;
            }

            if (_PlotResponse.PlottedOnApproach)
            {
                PlotType = PlotTypeEnum.PlottedOnApproach;
            }
            else if (_PlotResponse.WideOnApproach)
            {
                PlotType = PlotTypeEnum.WideOnApproach;
            }
            else
            {
                PlotType = PlotTypeEnum.StandardPlot;
            }
        }

        public override string ToString()
        {
            const string logFormat = "Plot Type: {0}, Area Number: {1}, Position: {2}, Priority Plot: {3}";
            return string.Format(logFormat, PlotType, AreaRankNumber, PositionForFleet, IsPriorityPlot);
        }
    }
}
