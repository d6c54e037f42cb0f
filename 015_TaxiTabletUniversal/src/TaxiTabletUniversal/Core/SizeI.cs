/*
 * Mutable value pair holding an integer width and height.
 */
namespace TaxiTabletUniversal.Core;

public struct SizeI(int width, int height)
{
    public int Width = width;
    public int Height = height;
}
