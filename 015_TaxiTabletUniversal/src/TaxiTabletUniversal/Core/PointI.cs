namespace TaxiTabletUniversal.Core;

/// <summary>
/// Integer point on the MIF grid (X east, Y north). Plain mutable value type; equality compares
/// both coordinates.
/// </summary>
public struct PointI(int x, int y)
{
    public int X { get; set; } = x;
    public int Y { get; set; } = y;

    public override string ToString() => $"({X},{Y})";
}
