namespace TaxiTabletUniversal.Core;

/// <summary>
/// Floating point pair; holds the MIF reference longitude (X) and latitude (Y) in degrees.
/// </summary>
public struct PointF(float x, float y)
{
    public float X { get; set; } = x;
    public float Y { get; set; } = y;

    public override string ToString() => $"({X},{Y})";
}
