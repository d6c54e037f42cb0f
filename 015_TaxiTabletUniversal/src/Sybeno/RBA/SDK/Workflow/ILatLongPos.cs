/*
 * Plain latitude/longitude value types in which a zero coordinate doubles as unset: points compare
 * by exact coordinates, average while skipping (0,0) entries and measure flat Euclidean distance
 * in degrees, and rectangles check that their corners are in range and in top-left/bottom-right
 * order.
 */
using System;
namespace Sybeno.RBA.SDK.Workflow
{
    /// <summary>
    /// A basic simplistic latitude longitude point value.
    /// </summary>
    public struct latLongPos
    {
        public double nLat;
        public double nLong;

        /// <summary>
        /// Valid only if both coordinates are nonzero, so (0, 25) counts as invalid even though it
        /// is a real location.
        /// </summary>
        public bool IsValid()
        {
            return (nLat != default(double) && nLong != default(double));
        }

        /// <summary>
        /// Straight-line distance in degree units, not a great-circle distance: from (0,0) to (3,4)
        /// it returns 5.
        /// </summary>
        public double DegreesTo(latLongPos to)
        {
            return Math.Sqrt(Math.Pow(nLat - to.nLat, 2) + Math.Pow(nLong - to.nLong, 2));
        }

        public latLongPos(double lat, double lng)
        {
            nLat = lat;
            nLong = lng;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is latLongPos))
            {
                return false;
            }

            var pos = (latLongPos)obj;
            return pos.nLat == nLat && pos.nLong == nLong;
        }

        public override int GetHashCode()
        {
            // Equal points give equal sums, so this stays consistent with Equals.
            return nLat.GetHashCode() + nLong.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("({0},{1})", nLat, nLong);
        }

        /// <summary>
        /// Skips only points with both coordinates zero; e.g. (10,20), (0,0), (20,40) average to
        /// (15,30). No points, or only (0,0) ones, give (0,0).
        /// </summary>
        public static latLongPos Average(params latLongPos[] pos)
        {
            latLongPos output = new latLongPos();
            if (pos.Length > 0)
            {
                int posCount = 0;
                foreach (var p in pos)
                {
                    if (p.nLat != default(double) || p.nLong != default(double))
                    {
                        output.nLat += p.nLat;
                        output.nLong += p.nLong;
                        posCount++;
                    }
                }
                if (posCount > 0)
                {
                    output.nLat /= posCount;
                    output.nLong /= posCount;
                }
            }
            return output;
        }
    }

    /// <summary>
    /// A basic rectangle defined by two latlong points
    /// </summary>
    public struct latLongRect
    {
        public latLongPos oTopLeft;
        public latLongPos oBottomRight;


        public override bool Equals(object obj)
        {
            if (!(obj is latLongRect))
            {
                return false;
            }

            var rect = (latLongRect)obj;
            return rect.oTopLeft.Equals(oTopLeft) && rect.oBottomRight.Equals(oBottomRight);
        }

        public override int GetHashCode()
        {
            return oTopLeft.GetHashCode() + oBottomRight.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("TL={0} BR={1}", oTopLeft, oBottomRight);
        }

        /// <summary>
        /// Both corners must lie within ±90 latitude and ±180 longitude, with top-left latitude at
        /// least bottom-right's and top-left longitude at most bottom-right's. So TL (50,-10), BR
        /// (40,10) passes, while a box spanning the 180° meridian fails.
        /// </summary>
        public bool IsValid()
        {
            if (oTopLeft.nLat > 90)
                return false;
            if (oTopLeft.nLat < -90)
                return false;
            if (oTopLeft.nLong > 180)
                return false;
            if (oTopLeft.nLong < -180)
                return false;

            if (oBottomRight.nLat > 90)
                return false;
            if (oBottomRight.nLat < -90)
                return false;
            if (oBottomRight.nLong > 180)
                return false;
            if (oBottomRight.nLong < -180)
                return false;

            if (oTopLeft.nLat < oBottomRight.nLat)
                return false;
            if (oTopLeft.nLong > oBottomRight.nLong)
                return false;

            return true;
        }
    }
}
