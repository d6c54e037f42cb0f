using System.Collections.Generic;

namespace TaxiTabletUniversal.Core;

/// <summary>
/// Axis-aligned rectangle on the MIF grid. Left/Top is the minimum corner and Right/Bottom the
/// maximum; Contains includes all four edges.
/// </summary>
public struct WorldRect(int x, int y, int width, int height)
{
    public int X { get; set; } = x;
    public int Y { get; set; } = y;
    public int Width { get; set; } = width;
    public int Height { get; set; } = height;

    public int Left => X;
    public int Top => Y;
    public int Right => X + Width;
    public int Bottom => Y + Height;

    /// <summary>
    /// Only the all-zero rectangle is empty.
    /// </summary>
    public bool IsEmpty => X == 0 && Y == 0 && Width == 0 && Height == 0;

    public bool Contains(PointI pt)
    {
        return pt.X >= Left && pt.X <= Right && pt.Y >= Top && pt.Y <= Bottom;
    }

    /// <summary>
    /// Smallest rectangle holding both; an empty rectangle adds nothing.
    /// </summary>
    public static WorldRect Union(WorldRect a, WorldRect b)
    {
        if (a.IsEmpty)
            return b;
        if (b.IsEmpty)
            return a;

        int left = Math.Min(a.Left, b.Left);
        int top = Math.Min(a.Top, b.Top);
        int right = Math.Max(a.Right, b.Right);
        int bottom = Math.Max(a.Bottom, b.Bottom);
        return new WorldRect(left, top, right - left, bottom - top);
    }

    /// <summary>
    /// Bounding rectangle of the points; no points gives the empty rectangle.
    /// </summary>
    public static WorldRect WorldBounds(IEnumerable<PointI> points)
    {
        int left = int.MaxValue, top = int.MaxValue, right = int.MinValue, bottom = int.MinValue;
        bool any = false;
        foreach (var pt in points)
        {
            any = true;
            if (pt.X < left) left = pt.X;
            if (pt.Y < top) top = pt.Y;
            if (pt.X > right) right = pt.X;
            if (pt.Y > bottom) bottom = pt.Y;
        }

        return any ? new WorldRect(left, top, right - left, bottom - top) : new WorldRect(0, 0, 0, 0);
    }
}
