/*
 * Groups the drawing style for a map area: the boundary line's colour, width and z-index, and the
 * polygon's fill colour and z-index. All five values are set through the constructor and can be
 * changed afterwards.
 */
using Microsoft.VisualStudio.Threading;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using System.Drawing;

namespace TaxiTabletUniversal.Core.ViewModels
{
    public class AreaProperties
    {
        public AreaProperties(Color boundaryColor, float boundaryWidth, float boundaryZIndex, Color polygonFillColor, float polygonZIndex)
        {
            BoundaryColor = boundaryColor;
            BoundaryWidth = boundaryWidth;
            BoundaryZIndex = boundaryZIndex;
            PolygonFillColor = polygonFillColor;
            PolygonZIndex = polygonZIndex;
        }

        public Color BoundaryColor { get; set; }
        public float BoundaryWidth { get; set; }
        public float BoundaryZIndex { get; set; }
        public Color PolygonFillColor { get; set; }
        public float PolygonZIndex { get; set; }
    }
}
