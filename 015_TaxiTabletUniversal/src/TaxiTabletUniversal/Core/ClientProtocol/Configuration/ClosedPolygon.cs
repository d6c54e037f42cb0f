/*
 * Holds a closed polygon as an array of integer vertices and answers point-in-polygon queries by
 * handing Vector.IsInside a callback that yields one edge per index. DeserializeOne reads a ushort
 * vertex count followed by an int x and an int y for each vertex, and it replaces Points. An empty
 * vertex array marks the polygon as unrestricted.
 */
namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    public class ClosedPolygon
    {
        public PointI[] Points { get; private set; }

        public WorldRect Bounds => WorldRect.WorldBounds(Points);

        public bool IsUnrestricted => Points.Length == 0;

        public ClosedPolygon()
        {
            Points = Array.Empty<PointI>();
        }

        public ClosedPolygon(PointI[] points)
        {
            Points = points;
        }

        public bool IsInside(PointI pt)
        {
            // The polygon passes itself as the context, so the static VectorSupply can reach
            // Points. The edge count equals the vertex count because the last vertex is joined
            // back to the first.
            return Vector.IsInside(pt, Points.Length, this, VectorSupply);
        }

        public void DeserializeOne(Stream stream)
        {
            ushort vertexCount = 0;
            if (!BinarySerializer.Deserialize(ref vertexCount, stream))
            {
                throw new Exception("AreaVector Module expected Plotting Area Vertice Count");
            }

            // Points is replaced as soon as the count is read, so an exception on a later
            // coordinate leaves the unread vertices at (0,0).
            Points = new PointI[vertexCount];
            for (int i = 0; i < vertexCount; ++i)
            {
                int x = 0;
                int y = 0;
                if (!BinarySerializer.Deserialize(ref x, stream))
                {
                    throw new Exception("AreaVector Module expected Plotting Area X Coord");
                }
                if (!BinarySerializer.Deserialize(ref y, stream))
                {
                    throw new Exception("AreaVector Module expected Plotting Area Y Coord");
                }
                Points[i] = new PointI(x, y);
            }
        }

        private static void VectorSupply(object? context, int index, ref PointI ptA, ref PointI ptB)
        {
            var closedPolygon = (ClosedPolygon)context!;
            ptA = closedPolygon.Points[index];
            // The modulo closes the ring: with 4 vertices, index 3 yields the edge (Points[3],
            // Points[0]).
            ptB = closedPolygon.Points[(index + 1) % closedPolygon.Points.Length];
        }
    }
}
