/*
 * Defines the shared drawing styles for map areas and the static map-control events. Each
 * AreaProperties bundles an outline colour, width and z-index with a fill colour and its z-index.
 * The helpers differ only in alpha: 0 for transparent, 112 for highlighted, 160 for selected and
 * 255 for solid. Every preset puts its fill at z 1 and its boundary between z 2 and z 5, so
 * outlines always draw over fills. The plottable boundary is the highest, at z 5. The event
 * methods let UI code ask whichever map view has subscribed to zoom, locate the user or centre on
 * the city.
 */
using System.Drawing;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core;

public class AreaProperties(Color boundaryColor, float boundaryWidth, float boundaryZIndex, Color polygonFillColor, float polygonZIndex)
{
    public Color BoundaryColor { get; set; } = boundaryColor;
    public float BoundaryWidth { get; set; } = boundaryWidth;
    public float BoundaryZIndex { get; set; } = boundaryZIndex;
    public Color PolygonFillColor { get; set; } = polygonFillColor;
    public float PolygonZIndex { get; set; } = polygonZIndex;
}

/// <summary>
/// Colours and widths are fixed at type initialization, but each AreaProperties has public setters,
/// so changing a preset's member affects every user of that shared instance.
/// </summary>
public static class MapProperties
{
    private const float z1 = 1f;
    private const float z2 = 2f;
    private const float z3 = 3f;
    private const float z4 = 4f;
    private const float z5 = 5f;

    private const float line4 = 4f;
    private const float line6 = 6f;
    private const float line10 = 10f;

    private static Color TransparentColor(int red, int green, int blue)
    {
        return Color.FromArgb(0, red, green, blue);
    }

    private static Color SolidColor(int red, int green, int blue)
    {
        return Color.FromArgb(255, red, green, blue);
    }

    private static Color HighlightedColor(int red, int green, int blue)
    {
        return Color.FromArgb(112, red, green, blue);
    }

    private static Color SelectedColor(int red, int green, int blue)
    {
        return Color.FromArgb(160, red, green, blue);
    }

    // Toll Colors
    public static Color TollEntryColor { get; } = SolidColor(0, 255, 0);
    public static Color TollExitColor { get; } = SolidColor(255, 0, 0);

    // Fence Colors
    public static AreaProperties AreaProperties_Default
    { get; } = new(SolidColor(219, 112, 147), line4, z2, TransparentColor(255, 255, 255), z1);
    public static AreaProperties AreaProperties_Plottable
    { get; } = new(SolidColor(226, 140, 118), line4, z3, HighlightedColor(255, 239, 148), z1);
    public static AreaProperties AreaProperties_PlottableBoundary
    { get; } = new(SolidColor(52, 154, 2), line6, z5, TransparentColor(0, 0, 0), z1);
    public static AreaProperties AreaProperties_Plotted
    { get; } = new(SolidColor(175, 222, 170), line4, z4, HighlightedColor(43, 173, 22), z1);
    public static AreaProperties AreaProperties_ForwardPlotted
    { get; } = new(SolidColor(1, 198, 205), line4, z4, HighlightedColor(1, 198, 205), z1);
    public static AreaProperties AreaProperties_WidePlotted
    { get; } = new(SolidColor(226, 140, 118), line4, z4, HighlightedColor(226, 140, 118), z1);
    public static AreaProperties AreaProperties_SelectedPlottable
    { get; } = new(SolidColor(43, 173, 22), line6, z4, SelectedColor(43, 173, 22), z1);
    public static AreaProperties AreaProperties_SelectedForwardPlottable
    { get; } = new(SolidColor(1, 198, 205), line6, z4, SelectedColor(1, 198, 205), z1);
    public static AreaProperties AreaProperties_SelectedUnplottable
    { get; } = new(SolidColor(182, 182, 227), line4, z4, SelectedColor(204, 204, 204), z1);

    // Service Area Colors
    public static AreaProperties ServiceAreaBoundaryProperties_Default
    { get; } = new(SolidColor(153, 0, 153), line10, z4, TransparentColor(0, 0, 0), z1);

    public static AreaProperties ServiceAreaGantryProperties_Default
    { get; } = new(SolidColor(153, 0, 153), line4, z4, TransparentColor(0, 0, 0), z1);

    // Map events:
    public static event EventHandler MapZoomInClicked = null!;
    public static event EventHandler MapZoomOutClicked = null!;
    public static event EventHandler MapLocateMeClicked = null!;
    public static event EventHandler<LatLon> MapLocateCityCenterClicked = null!;

    public static void MapZoomIn(object sender)
    {
        // Raising the event with no subscribers does nothing, because of the null-conditional
        // invoke.
        MapZoomInClicked?.Invoke(sender, null!);
    }

    public static void MapZoomOut(object sender)
    {
        MapZoomOutClicked?.Invoke(sender, null!);
    }

    public static void MapLocateMe(object sender)
    {
        MapLocateMeClicked?.Invoke(sender, null!);
    }

    public static void MapLocateCityCenter(object sender)
    {
        // Passes the city centre as read from the app's location state at the moment of the call.
        MapLocateCityCenterClicked?.Invoke(sender, AppState.Location.CityCenter);
    }
}
