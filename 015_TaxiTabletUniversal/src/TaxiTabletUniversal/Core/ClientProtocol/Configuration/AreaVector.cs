/*
 * Models one map area or rank as a polygon whose corners are indices into the shared
 * AreaManager.Points list. It also carries a separate plotting polygon and an optional
 * exit-threshold polygon. DeserializeOne reads the record from a stream and turns its list of
 * boundary edges into an ordered ring of point indices, then caches the bounding rectangle and
 * centroid; AreaManager.Boundaries and Points must already be filled when it runs. Containment,
 * distance and offset queries all read corners through PointIndices, either directly or via the
 * VectorSupply callback. Rank status, plottability and plot-button state are not stored but looked
 * up on each call from the global AppState configuration and vehicle state.
 */
using ClipperLib;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using TaxiTabletUniversal.Core;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration;
using TaxiTabletUniversal.Core.ViewModels;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    /// <summary>
    /// One edge of an area outline, given as two indices into AreaManager.Points; DeserializeOne
    /// links consecutive edges through the index they share.
    /// </summary>
    public struct Boundary
    {
        public int AIndex { get; set; }
        public int BIndex { get; set; }

        public Boundary(int AIndex, int BIndex)
        {
            this.AIndex = AIndex;
            this.BIndex = BIndex;
        }
    }

    public class AreaVector
    {
        /// <summary>
        /// Supplies Points and Boundaries. The parameterless constructor gives this vector its own
        /// empty manager, while the other constructor lets several areas share one.
        /// </summary>
        public AreaManager AreaManager { get; }

        public AreaVector()
        {
            this.AreaManager = new AreaManager();
        }

        public AreaVector(AreaManager areaManager)
        {
            this.AreaManager = areaManager;
        }

        private string _name = "";
        private short _number;
        private WorldRect _bounds;
        private PointI _centre;
        public string Name => _name;
        public short Number => _number;
        public WorldRect Bounds => _bounds;
        public PointI Centre => _centre;
        /// <summary>
        /// These properties are evaluated on every access against
        /// AppState.ConfigModules.AreaSettings. An area with no settings record is therefore not a
        /// rank and counts as an area.
        /// </summary>
        public bool IsRank => AppState.ConfigModules.AreaSettings.IsRank(Number);
        public bool IsAutomaticRankPlotEnabled => AppState.ConfigModules.AreaSettings.IsAutomaticRankPlotEnabled(Number);
        public bool IsPlottable => AppState.ConfigModules.AreaSettings.IsPlottableArea(Number);
        public bool IsArea => !IsRank;
        public string NumberAndName => $"{_number} — {_name}";
        /// <summary>
        /// Example: name Airport and number 12 give "Airport (R12)" for a rank and "Airport (A12)"
        /// for an area.
        /// </summary>
        public string NameAndNumber => $"{_name} ({(IsRank ? 'R' : 'A')}{_number})";
        public string AreaRankNumberText => $"{(IsRank ? AppState.Language.Rank : AppState.Language.Area)} {_number}";
        public string PlotText => $"{AppState.Language.Plot} {AreaRankNumberText}{Environment.NewLine}{Name}";
        public ClosedPolygon PlottingArea { get; } = new ClosedPolygon();
        public ClosedPolygon AreaExitThreshold { get; set; } = new ClosedPolygon();
        /// <summary>
        /// The smallest rectangle covering both the area's own bounds and its plotting polygon.
        /// </summary>
        public WorldRect AreaAndPlotRestrictionBounds => WorldRect.Union(_bounds, PlottingArea.Bounds);

        public string ShortNumber => $"{(IsRank ? "R" : "A")}{_number}";

        /// <summary>
        /// Ordered corner indices into AreaManager.Points; the last corner joins back to the first.
        /// </summary>
        public int[] PointIndices { get; private set; } = Array.Empty<int>();

        /// <summary>
        /// Callback for the Vector routines that returns the corner at position index and the one
        /// after it, wrapping at the end. With 4 corners, edge 3 runs from corner 3 back to corner
        /// 0. The context must be an AreaVector or the cast throws.
        /// </summary>
        public static void VectorSupply(object context, int index, ref PointI ptA, ref PointI ptB)
        {
            // With this method we don't need to generate fake point records
            var areaVector = (AreaVector)context;
            ptA = areaVector.AreaManager.Points[areaVector.PointIndices[index]];
            ptB = areaVector.AreaManager.Points[areaVector.PointIndices[(index + 1) % areaVector.PointIndices.Length]];
        }

        public override string ToString()
        {
            return _name;
        }

        /// <summary>
        /// Returns the text, colour and enabled state for the plot button. An area that is not
        /// plottable in the settings is disabled before the vehicle's privilege is consulted.
        /// Otherwise the privilege decides, and in the standard and unrestricted cases the
        /// vehicle's current position chooses between a normal plot and a forward plot.
        /// </summary>
        public (string PlotButtonText, Color PlotButtonColor, bool PlotButtonEnabled) GetPlotButtonProperties()
        {
            string plotButtonText;
            Color plotButtonColor;
            bool plotButtonEnabled;

            if (!AppState.ConfigModules.AreaSettings.IsPlottableArea(Number))
            {
                plotButtonText = string.Format(AppState.Language.Area_does_not_support_plotting, AreaRankNumberText);

                // The roster-prohibited wording replaces the generic not-supported text and also
                // states whether this is a rank or an area.
                if (AppState.ConfigModules.AreaSettings.IsRosterProhibitedArea(Number))
                {
                    var typeText = IsRank ? AppState.Language.Rank : AppState.Language.Area;
                    plotButtonText = string.Format(AppState.Language.Area_does_not_support_plotting_because_of_roster_restriction, AreaRankNumberText, typeText);
                }

                plotButtonColor = BaseViewModel.Color_DefaultButton;
                plotButtonEnabled = false;
            }
            else
            {
                switch (AppState.Vehicle.GetPlotPrivilegeForArea(Number))
                {
                    case PlotPrivilegeType.OnPenalty:
                        plotButtonText = AppState.Language.Plot_Penalty;
                        plotButtonColor = BaseViewModel.Color_DefaultButton;
                        plotButtonEnabled = false;
                        break;

                    case PlotPrivilegeType.GpsDisconnected:
                        plotButtonText = AppState.Language.GPS_Disconnected;
                        plotButtonColor = BaseViewModel.Color_DefaultButton;
                        plotButtonEnabled = false;
                        break;

                    case PlotPrivilegeType.UnavailableOnJob:
                        plotButtonText = AppState.Language.On_Job;
                        plotButtonColor = BaseViewModel.Color_DefaultButton;
                        plotButtonEnabled = false;
                        break;

                    // Soon-to-clear stays enabled and uses the forward-plot colour whatever the
                    // vehicle's position.
                    case PlotPrivilegeType.SoonToClearPlot:
                        plotButtonText = $"{AppState.Language.Soon_To_Clear} {AreaRankNumberText}";
                        plotButtonColor = BaseViewModel.Color_ForwardPlot;
                        plotButtonEnabled = true;
                        break;

                    // Unrestricted forward plotting is enabled both inside and outside the
                    // plotting polygon; only the wording and colour change.
                    case PlotPrivilegeType.UnrestrictedForwardPlot:
                        if (IsWithinPlottingDistance(AppState.Location.Current.MifXY))
                        {
                            plotButtonText = $"{AppState.Language.Plot} {AreaRankNumberText}";
                            plotButtonColor = BaseViewModel.Color_Confirm;
                            plotButtonEnabled = true;
                        }
                        else
                        {
                            plotButtonText = $"{AppState.Language.Forward_Plot} {AreaRankNumberText}";
                            plotButtonColor = BaseViewModel.Color_ForwardPlot;
                            plotButtonEnabled = true;
                        }

                        break;

                    // With standard privilege, being inside the plotting polygon gives a normal
                    // plot. Outside it, an area allows a forward plot, but a rank does not, so the
                    // button is disabled.
                    case PlotPrivilegeType.StandardPlot:
                        if (IsWithinPlottingDistance(AppState.Location.Current.MifXY))
                        {
                            plotButtonText = $"{AppState.Language.Plot} {AreaRankNumberText}";
                            plotButtonColor = BaseViewModel.Color_Confirm;
                            plotButtonEnabled = true;
                        }
                        else if (IsArea)
                        {
                            plotButtonText = $"{AppState.Language.Forward_Plot} {AreaRankNumberText}";
                            plotButtonColor = BaseViewModel.Color_ForwardPlot;
                            plotButtonEnabled = true;
                        }
                        else
                        {
                            plotButtonText = AppState.Language.Rank_Forward_Plot_not_allowed;
                            plotButtonColor = BaseViewModel.Color_DefaultButton;
                            plotButtonEnabled = false;
                        }

                        break;
                    // These last two cases use fixed English text rather than AppState.Language
                    // strings.
                    case PlotPrivilegeType.HardwareProhibited:
                        plotButtonText = "Plot Prohibited";
                        plotButtonColor = BaseViewModel.Color_DefaultButton;
                        plotButtonEnabled = false;
                        break;

                    default:
                        plotButtonText = "Plot Unavailable";
                        plotButtonColor = BaseViewModel.Color_DefaultButton;
                        plotButtonEnabled = false;
                        break;
                }
            }

            return (plotButtonText, plotButtonColor, plotButtonEnabled);
        }

        /// <summary>
        /// Reads the fields in this fixed order: area number, name, four bytes that are read and
        /// discarded, a ushort edge count, that many int edge indices into AreaManager.Boundaries,
        /// then the plotting polygon. Any failed read throws.
        /// </summary>
        public void DeserializeOne(Stream stream)
        {
            if (!BinarySerializer.Deserialize(ref _number, stream)) throw new Exception("AreaVectorFile Module expected Area Number");

            if (!BinarySerializer.Deserialize(ref _name, stream)) throw new Exception("AreaVectorFile Module expected Area Name");

            // The single & is not short-circuit, so all four reads run before the combined result
            // is checked; the values themselves are discarded.
            if (!(BinarySerializer.Deserialize(out byte _, stream) &
                  BinarySerializer.Deserialize(out byte _, stream) &
                  BinarySerializer.Deserialize(out byte _, stream) &
                  BinarySerializer.Deserialize(out byte _, stream)))
                throw new Exception("AreaVectorFile Module expected Area Color");

            ushort boundaryCount = 0;

            // Get List Of Boundary Indexes
            if (!BinarySerializer.Deserialize(ref boundaryCount, stream)) throw new Exception("AreaVectorFile Module expected Area Boundary Count");
            var indexBoundaryCount = new int[boundaryCount];
            for (var i = 0; i < boundaryCount; i++)
            {
                var boundaryIndex = 0;

                if (!BinarySerializer.Deserialize(ref boundaryIndex, stream)) throw new Exception("AreaVectorFile Module expected Area Boundary Index");

                indexBoundaryCount[i] = boundaryIndex;
            }

            // Now Build Vertices Array
            var areaIndices = new int[boundaryCount];
            // Each corner is the point index shared by edge i and edge i+1, and the last edge
            // pairs with the first. Example: edges (3,7) and (7,9) share 7, found by the test
            // BIndex == AIndex, so corner i is 7. The four tests cover either orientation of each
            // edge.
            for (var boundaryIndex = 0; boundaryIndex < boundaryCount; boundaryIndex++)
            {
                var boundaryA = AreaManager.Boundaries[indexBoundaryCount[boundaryIndex]];
                var boundaryB = AreaManager.Boundaries[indexBoundaryCount[(boundaryIndex + 1) % indexBoundaryCount.Length]];

                if (boundaryA.AIndex == boundaryB.AIndex)
                {
                    areaIndices[boundaryIndex] = boundaryA.AIndex;
                }
                else if (boundaryA.AIndex == boundaryB.BIndex)
                {
                    areaIndices[boundaryIndex] = boundaryA.AIndex;
                }
                else if (boundaryA.BIndex == boundaryB.AIndex)
                {
                    areaIndices[boundaryIndex] = boundaryA.BIndex;
                }
                else if (boundaryA.BIndex == boundaryB.BIndex)
                {
                    areaIndices[boundaryIndex] = boundaryA.BIndex;
                }
            }

            // PointIndices must be set before RecalculateBounds, which reads it. The plotting
            // polygon follows the edge list directly in the stream.
            PointIndices = areaIndices;
            PlottingArea.DeserializeOne(stream);
            RecalculateBounds();
        }

        /// <summary>
        /// A positive delta rebuilds the threshold as the area outline offset by delta. Zero clears
        /// it to an empty polygon, and a negative delta leaves the current threshold unchanged.
        /// </summary>
        public void UpdateAreaExitThresholdBoundary(int delta)
        {
            if (delta > 0)
            {
                var pointIList = ResizePolygon(CreatePoints(), delta);
                AreaExitThreshold = new ClosedPolygon(pointIList.ToArray());
            }
            else if (delta == 0)
            {
                AreaExitThreshold = new ClosedPolygon();
            }
        }

        private List<PointI> ResizePolygon(IEnumerable<PointI> points, int delta)
        {
            var pointsIntPoint = new List<IntPoint>();

            foreach (var point in points)
            {
                pointsIntPoint.Add(new IntPoint(point.X, point.Y));
            }

            // Clipper gets a closed ring: the first point is appended when the path does not
            // already end on it. The path needs at least one point, because First() throws on an
            // empty sequence.
            if (!points.First().Equals(points.Last()))
            {
                pointsIntPoint.Add(new IntPoint(points.First().X, points.First().Y));
            }

            var solution = new List<List<IntPoint>>();
            // Uses a miter limit of 2 and an arc tolerance of 0.25. With square joins, convex
            // corners are cut off square rather than extended to a sharp point.
            var co = new ClipperOffset(2, 0.25);
            co.AddPath(pointsIntPoint, JoinType.jtSquare, EndType.etClosedPolygon);
            co.Execute(ref solution, delta);

            var pointsI = new List<PointI>();

            // Only the first polygon of the offset result is kept, and an empty list is returned
            // if Clipper produces none. Coordinates come back as long and are cast to int.
            if (solution.Count > 0)
            {
                var polygon = solution[0];
                foreach (var point in polygon)
                {
                    pointsI.Add(new PointI((int)point.X, (int)point.Y));
                }
            }

            return pointsI;
        }

        /// <summary>
        /// Resolves PointIndices into coordinates in ring order. A failing lookup is logged, and
        /// the array is returned as filled so far, with default points in the remaining slots.
        /// </summary>
        public PointI[] CreatePoints()
        {
            var pointArray = new PointI[PointIndices.Length];
            try
            {
                for (var pointIndex = 0; pointIndex < pointArray.Length; pointIndex++)
                {
                    pointArray[pointIndex] = AreaManager.Points[PointIndices[pointIndex]];
                }
            }
            catch (Exception ex)
            {
                Logger.LogException("AreaVector", nameof(CreatePoints), ex);
            }

            return pointArray;
        }

        public bool IsInside(PointI pt)
        {
            // The bounding-rectangle test is a cheap rejection before the full polygon test, which
            // reads its edges through VectorSupply.
            return _bounds.Contains(pt) && Vector.IsInside(pt, PointIndices.Length, this, VectorSupply);
        }

        public bool IsWithinPlottingDistance(PointI point)
        {
            // A plotting polygon with fewer than three points counts as covering everywhere, so
            // every position is then within plotting distance.
            return PlottingArea.Points.Length < 3 || PlottingArea.IsInside(point);
        }

        public bool IsOutsideAreaExitThreshold(PointI point)
        {
            return !AreaExitThreshold.IsInside(point);
        }

        /// <summary>
        /// True only when every corner of the other area lies inside this one. The corners are
        /// looked up in this vector's AreaManager, so both areas must share the same point list. An
        /// area with no corners always counts as contained.
        /// </summary>
        public bool Contains(AreaVector areaVectorToTest)
        {
            var areaIndices = areaVectorToTest.PointIndices;
            var containedPointCount = 0;

            for (var pointIndex = 0; pointIndex < areaIndices.Length; pointIndex++)
            {
                if (IsInside(AreaManager.Points[areaIndices[pointIndex]]))
                {
                    containedPointCount++;
                }
            }

            return containedPointCount == areaIndices.Length;
        }

        /// <summary>
        /// Checks only the four corners of the rectangle, each against the area polygon.
        /// </summary>
        public bool Contains(WorldRect rectangle)
        {
            if (!IsInside(new PointI(rectangle.Left, rectangle.Top))) return false;
            if (!IsInside(new PointI(rectangle.Right, rectangle.Top))) return false;
            if (!IsInside(new PointI(rectangle.Left, rectangle.Bottom))) return false;
            if (!IsInside(new PointI(rectangle.Right, rectangle.Bottom))) return false;

            return true;
        }

        /// <summary>
        /// Returns the squared distance to the outline. It starts from the nearest corner, then for
        /// each edge takes the point Vector.NormalIntersection returns and uses its distance when
        /// that point lies within the edge's bounding box, so points beyond a segment's ends are
        /// ignored. With no corners the result is double.MaxValue.
        /// </summary>
        public double GetDistanceSqrdFromBoundary(PointI pt)
        {
            var minDist = GetDistanceSqrdFromPoint(pt);
            var normalIntersection = new PointI();
            for (var pointIndex = 0; pointIndex < PointIndices.Length; pointIndex++)
            {
                var ptA = AreaManager.Points[PointIndices[pointIndex]];
                var ptB = AreaManager.Points[PointIndices[(pointIndex + 1) % PointIndices.Length]];
                normalIntersection = Vector.NormalIntersection(pt, ptA, ptB);

                // Check bounds
                int minX = Math.Min(ptA.X, ptB.X);
                int minY = Math.Min(ptA.Y, ptB.Y);
                int maxX = Math.Max(ptA.X, ptB.X);
                int maxY = Math.Max(ptA.Y, ptB.Y);
                if (normalIntersection.X <= maxX && normalIntersection.X >= minX &&
                    normalIntersection.Y <= maxY && normalIntersection.Y >= minY)
                {
                    double dist = 0;
                    Vector.DistanceSqrd(pt, normalIntersection, ref dist);
                    if (dist < minDist) minDist = dist;
                }
            }

            return minDist;
        }

        /// <summary>
        /// Squared distance to the nearest corner, or double.MaxValue when there are no corners.
        /// </summary>
        private double GetDistanceSqrdFromPoint(PointI pt)
        {
            var minSquaredDistance = double.MaxValue;
            for (var pointIndex = 0; pointIndex < PointIndices.Length; pointIndex++)
            {
                var pointA = AreaManager.Points[PointIndices[pointIndex]];
                double squaredDistance = 0;

                Vector.DistanceSqrd(pt, pointA, ref squaredDistance);

                if (squaredDistance < minSquaredDistance)
                {
                    minSquaredDistance = squaredDistance;
                }
            }

            return minSquaredDistance;
        }

        /// <summary>
        /// Caches the corner bounding rectangle, passing x1, y1, x2 - x1, y2 - y1 to WorldRect, and
        /// caches the centroid. Example: corners (2,5), (8,1) and (4,9) give 2, 1, 6, 8.
        /// </summary>
        private void RecalculateBounds()
        {
            int x1, x2, y1, y2;
            x1 = y1 = int.MaxValue;
            x2 = y2 = int.MinValue;
            for (var pointIndex = 0; pointIndex < PointIndices.Length; pointIndex++)
            {
                var vi = AreaManager.Points[PointIndices[pointIndex]];
                if (vi.X < x1) x1 = vi.X;
                if (vi.Y < y1) y1 = vi.Y;
                if (vi.X > x2) x2 = vi.X;
                if (vi.Y > y2) y2 = vi.Y;
            }

            _bounds = new WorldRect(x1, y1, x2 - x1, y2 - y1);

            // With no corners the centroid is not computed, and the centre falls back to (0,0).
            if (PointIndices.Length != 0)
            {
                _centre = Vector.CalculateCentroid(PointIndices.Length, this, VectorSupply);
            }
            else
            {
                _centre = new PointI(0, 0);
            }
        }
    }
}
