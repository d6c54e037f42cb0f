/*
 * Represents an offset as an angle and a radius and converts between that form and integer points.
 * The constructor and the Theta setter keep the angle normalized to between -π and π.
 */
using System;

namespace TaxiTabletUniversal.Core
{
    public class PolarCoordinate
    {
        private double _theta;   // radians.  standard orientation:  0 ==> east, positive going clockwise

        public PolarCoordinate(double theta, double radius)
        {
            _theta = NormalizeAngle(theta);
            Radius = radius;
        }

        /// <summary>
        /// Clamps test between two bounds given in either order. Example: MinMax(10, 15, 0) returns
        /// 10, and MinMax(0, -3, 10) returns 0.
        /// </summary>
        public static double MinMax(double min, double test, double max)
        {
            if (min < max)
            {
                if (test < min)
                    return min;
                if (test > max)
                    return max;
            }
            else
            {
                if (test < max)
                    return max;
                if (test > min)
                    return min;
            }
            return test;
        }


        /// <summary>
        /// Adds or subtracts whole turns until the angle is in range; for example, 4 radians
        /// becomes about 4 − 2π = −2.28.
        /// </summary>
        public static double NormalizeAngle(double theta)
        {
            while (theta < -Math.PI)
                theta += Math.PI * 2.0;
            while (theta > Math.PI)
                theta -= Math.PI * 2.0;

            return theta;
        }

        public double Theta
        {
            get { return _theta; }
            set { _theta = NormalizeAngle(value); }
        }

        public double Radius
        { get; set; }


        /// <summary>
        /// Converts to Cartesian and truncates each component toward zero before adding, so a
        /// radius below 1 adds nothing.
        /// </summary>
        public static PointI Add(PointI pt, PolarCoordinate pc)
        {
            double radsY = Math.Sin(pc._theta);
            double radsX = Math.Cos(pc._theta);
            return new PointI(pt.X + (int)(pc.Radius * radsX), pt.Y + (int)(pc.Radius * radsY));
        }

        /// <summary>
        /// Gives the vector from ptB to ptA; Atan2 already returns an angle in the normalized
        /// range.
        /// </summary>
        public static PolarCoordinate Subtract(PointI ptA, PointI ptB)
        {
            double dY = ptA.Y - ptB.Y;
            double dX = ptA.X - ptB.X;

            double r = Math.Sqrt(dX * dX + dY * dY);
            return new PolarCoordinate(Math.Atan2(dY, dX), r);
        }
    }
}
