using System;

namespace TaxiTabletUniversal.Core
{
    /// <summary>
    /// Plane geometry on MIF grid points. Polygons are given as a count of edges and a
    /// VectorSupply that fills in the two ends of edge i, so callers need not build point lists.
    /// </summary>
    public static class Vector
    {
        /// <summary>
        /// Even-odd (ray casting) test: a horizontal ray from pt towards +X crosses the edges an
        /// odd number of times when pt is inside.
        /// </summary>
        public static bool IsInside(PointI pt, int count, object context, VectorSupply supply)
        {
            bool inside = false;
            var ptA = new PointI();
            var ptB = new PointI();
            for (int i = 0; i < count; i++)
            {
                supply(context, i, ref ptA, ref ptB);
                if ((ptA.Y > pt.Y) != (ptB.Y > pt.Y))
                {
                    double crossX = ptA.X + (double)(pt.Y - ptA.Y) * (ptB.X - ptA.X) / (ptB.Y - ptA.Y);
                    if (pt.X < crossX)
                    {
                        inside = !inside;
                    }
                }
            }

            return inside;
        }

        /// <summary>
        /// Area-weighted centroid of the polygon; a polygon of no area gives the mean of its
        /// edge start points.
        /// </summary>
        public static PointI CalculateCentroid(int count, object context, VectorSupply supply)
        {
            double area2 = 0, cx = 0, cy = 0, sumX = 0, sumY = 0;
            var ptA = new PointI();
            var ptB = new PointI();
            for (int i = 0; i < count; i++)
            {
                supply(context, i, ref ptA, ref ptB);
                double cross = (double)ptA.X * ptB.Y - (double)ptB.X * ptA.Y;
                area2 += cross;
                cx += ((double)ptA.X + ptB.X) * cross;
                cy += ((double)ptA.Y + ptB.Y) * cross;
                sumX += ptA.X;
                sumY += ptA.Y;
            }

            if (area2 == 0)
            {
                return count == 0 ? new PointI(0, 0) : new PointI((int)(sumX / count), (int)(sumY / count));
            }

            return new PointI((int)(cx / (3.0 * area2)), (int)(cy / (3.0 * area2)));
        }

        public static double DistanceSqrd(PointI ptA, PointI ptB)
        {
            double dx = (double)ptB.X - ptA.X;
            double dy = (double)ptB.Y - ptA.Y;
            return dx * dx + dy * dy;
        }

        public static void DistanceSqrd(PointI ptA, PointI ptB, ref double distSqrd)
        {
            distSqrd = DistanceSqrd(ptA, ptB);
        }

        /// <summary>
        /// Foot of the perpendicular from pt to the infinite line through ptA and ptB; when the
        /// two are the same point that point is returned.
        /// </summary>
        public static PointI NormalIntersection(PointI pt, PointI ptA, PointI ptB)
        {
            double dx = (double)ptB.X - ptA.X;
            double dy = (double)ptB.Y - ptA.Y;
            double lengthSqrd = dx * dx + dy * dy;
            if (lengthSqrd == 0)
            {
                return ptA;
            }

            double t = (((double)pt.X - ptA.X) * dx + ((double)pt.Y - ptA.Y) * dy) / lengthSqrd;
            return new PointI((int)Math.Round(ptA.X + t * dx), (int)Math.Round(ptA.Y + t * dy));
        }

        /// <summary>
        /// True when segment P (p0-p1) and segment Q (q0-q1) meet, ends included.
        /// </summary>
        public static bool Intersect(PointI p0, PointI p1, PointI q0, PointI q1)
        {
            return Intersect(p0, p1, q0, q1, out _);
        }

        /// <summary>
        /// As Intersect; tQ is how far along Q (0 at q0, 1 at q1) the crossing lies, so two
        /// crossings of one path can be put in order.
        /// </summary>
        public static bool Intersect(PointI p0, PointI p1, PointI q0, PointI q1, out double tQ)
        {
            double c1 = 0, c2 = 0, d1 = 0, d2 = 0;
            bool crossed = Intersect(p0.X, p0.Y, (double)p1.X - p0.X, (double)p1.Y - p0.Y,
                q0.X, q0.Y, (double)q1.X - q0.X, (double)q1.Y - q0.Y, ref c1, ref c2, ref d1, ref d2);
            tQ = c2;
            return crossed;
        }

        /// <summary>
        /// Segment 1 starts at (x1,y1) with direction (diffX1,diffY1), segment 2 at (x2,y2) with
        /// direction (diffX2,diffY2). On a crossing c1 and c2 are the fractions along segments 1
        /// and 2 (0..1), and d1 and d2 the distances along them. Parallel segments never cross.
        /// </summary>
        public static bool Intersect(double x1, double y1, double diffX1, double diffY1,
            double x2, double y2, double diffX2, double diffY2,
            ref double c1, ref double c2, ref double d1, ref double d2)
        {
            double denominator = diffX1 * diffY2 - diffY1 * diffX2;
            if (denominator == 0)
            {
                return false;
            }

            double startX = x2 - x1;
            double startY = y2 - y1;
            double t1 = (startX * diffY2 - startY * diffX2) / denominator;
            double t2 = (startX * diffY1 - startY * diffX1) / denominator;
            if (t1 < 0 || t1 > 1 || t2 < 0 || t2 > 1)
            {
                return false;
            }

            c1 = t1;
            c2 = t2;
            d1 = t1 * Math.Sqrt(diffX1 * diffX1 + diffY1 * diffY1);
            d2 = t2 * Math.Sqrt(diffX2 * diffX2 + diffY2 * diffY2);
            return true;
        }

        /// <summary>
        /// Angle in degrees (0 to below 360) turning clockwise from the first direction to the
        /// second, with Y pointing north: from north (0,1) to east (1,0) is 90.
        /// </summary>
        public static double GetClockwiseAngleBetween(double diffX1, double diffY1, double diffX2, double diffY2)
        {
            double angle = (Math.Atan2(diffY1, diffX1) - Math.Atan2(diffY2, diffX2)) * 180.0 / Math.PI;
            angle %= 360.0;
            if (angle < 0)
            {
                angle += 360.0;
            }

            return angle;
        }

        /// <summary>
        /// Cosine of the angle between the directions p0-p1 and q0-q1; false (and cosAngle
        /// unchanged) when either has no length.
        /// </summary>
        public static bool GetDotProductNormalized(PointI p0, PointI p1, PointI q0, PointI q1, ref double cosAngle)
        {
            double px = (double)p1.X - p0.X;
            double py = (double)p1.Y - p0.Y;
            double qx = (double)q1.X - q0.X;
            double qy = (double)q1.Y - q0.Y;
            double lengths = Math.Sqrt(px * px + py * py) * Math.Sqrt(qx * qx + qy * qy);
            if (lengths == 0)
            {
                return false;
            }

            cosAngle = (px * qx + py * qy) / lengths;
            return true;
        }
    }
}
