/*
 * Represents a position as integer X and Y offsets from a reference latitude and longitude,
 * together with speed, bearing, GPS validity and an accuracy flag. The coordinate constructors
 * scale each degree of difference by the multiplier times 60 and truncate to int, and ToLatLon
 * reverses that with a reference and multiplier and clamps to valid ranges. The distance methods
 * convert back to latitude and longitude and pass the result to LatLon.GetDistanceMeters. The
 * static helpers compute bearings either from geographic points or from grid deltas.
 */
using System;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core
{
    public struct MIF
    {
        /// <summary>
        /// Bounds used by IsValidMIF are exclusive, so int.MaxValue and the two most negative int
        /// values are all rejected.
        /// </summary>
        private const int MIF_MAX = 2147483647;
        private const int MIF_MIN = -2147483647;
        public int X { get; set; }
        public int Y { get; set; }
        public int Speed_mps { get; set; }
        public int Bearing { get; set; }
        public bool IsGPSValid { get; set; }
        public PointF RefLatLon { get; set; }
        public PointI MultLatLon { get; set; }
        public MIFAccuracy Accuracy { get; set; }
        public bool IsAccurate => Accuracy == MIFAccuracy.AccurateMIF;

        public MIF(
            LatLon latLong,
            PointF refLatLon,
            PointI multLatLon,
            int speed = 0,
            int bearing = 0)
            : this(latLong.Lat, latLong.Lon, speed, bearing, refLatLon, multLatLon)
        {
        }

        /// <summary>
        /// The casts to int drop any fractional part of speed and bearing.
        /// </summary>
        public MIF(
            GPSLocation gpsLocation,
            PointF refLatLon,
            PointI multLatLon)
            : this(gpsLocation.Latitude,
                gpsLocation.Longitude,
                (int)gpsLocation.Speed_mps,
                (int)gpsLocation.Bearing,
                refLatLon,
                multLatLon)
        {
        }

        public MIF(
            double latitude,
            double longitude,
            int speed_mps,
            int bearing,
            PointF refLatLon,
            PointI multLatLon)
        {
            Speed_mps = speed_mps;
            Bearing = bearing;
            IsGPSValid = true;
            Accuracy = MIFAccuracy.AccurateMIF;
            RefLatLon = refLatLon;
            MultLatLon = multLatLon;

            X = 0;
            Y = 0;
            // X pairs with longitude and refLatLon.X, Y with latitude and refLatLon.Y. Example:
            // longitude 151.5, reference 151.0 and multiplier 1000 give 0.5 × 60000 = 30000. The
            // cast truncates toward zero, so detail finer than one unit is lost.
            X = GeoCordinateToMifCoordinate(longitude, refLatLon.X, multLatLon.X);
            Y = GeoCordinateToMifCoordinate(latitude, refLatLon.Y, multLatLon.Y);
        }

        public MIF(int x, int y, PointF refLatLon, PointI multLatLon)
            : this(x: x,
                y: y,
                speed_mps: 0,
                bearing: 0,
                gpsValid: true,
                refLatLon: refLatLon,
                multLatLon: multLatLon,
                mifAccuracy: MIFAccuracy.AccurateMIF)
        {
        }

        public MIF(
            int x,
            int y,
            int speed_mps,
            int bearing,
            bool gpsValid,
            PointF refLatLon,
            PointI multLatLon,
            MIFAccuracy mifAccuracy)
        {
            X = x;
            Y = y;
            Speed_mps = speed_mps;
            Bearing = bearing;
            IsGPSValid = gpsValid;
            RefLatLon = refLatLon;
            MultLatLon = multLatLon;
            Accuracy = mifAccuracy;
        }

        public static double GetBearing_Degrees(LatLon p1, LatLon p2)
        {
            // Rhumb-line bearing: the longitude difference is set against the difference of
            // Mercator-projected latitudes, ln(tan(π/4 + lat/2)).
            double deltaX = ToRad(p2.Lon - p1.Lon);

            double y = Math.Log(Math.Tan(ToRad(p2.Lat) / 2 + (Math.PI / 4)) / Math.Tan(ToRad(p1.Lat) / 2 + (Math.PI / 4)));

            // A longitude gap over 180° is wrapped the other way, so the bearing takes the shorter
            // route across the ±180° meridian.
            if (Math.Abs(deltaX) > Math.PI)
            {
                deltaX = (deltaX > 0.0) ? -(2.0 * Math.PI - deltaX) : (2.0 * Math.PI + deltaX);
            }
            // Example: from (0, 0) to latitude 0, longitude 1, y is 0 and deltaX is positive, so
            // Atan2 gives π/2 and the result is 90°.
            double brng = Math.Atan2(deltaX, y);

            return ToBearing(brng);
        }

        public static double ToRad(double degrees)
        {
            return degrees * (Math.PI / 180);
        }

        public static double ToDegrees(double radians)
        {
            return radians * 180 / Math.PI;
        }

        /// <summary>
        /// Example: -π/2 gives -90, and (-90 + 360) % 360 = 270; adding 360 before the modulo keeps
        /// negative angles in range.
        /// </summary>
        public static double ToBearing(double radians)
        {
            // convert radians to degrees (as bearing: 0...360)
            return (ToDegrees(radians) + 360) % 360;
        }

        public static bool IsValidMIF(int x, int y)
        {
            try
            {
                if (x <= MIF_MIN || x >= MIF_MAX || y <= MIF_MIN || y >= MIF_MAX)
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns -1 when either point is invalid. Deltas run from the origin to the target and
        /// Atan2 resolves the full quadrant.
        /// </summary>
        public static float BearingInDegrees(MIF aFrom, MIF bTo)
        {
            float bearing = -1;
            if (aFrom.IsValidMIF()
                && bTo.IsValidMIF())
            {
                // Atan2 takes the X delta first, so 0° points along +Y and angles grow toward +X:
                // a target 10 units along +X gives 90°, and one 10 units along −X gives −90°,
                // which becomes 270°.
                double xDelta = bTo.X - aFrom.X;
                double yDelta = bTo.Y - aFrom.Y;
                // 57.29577951308232 is 180/π, converting radians to degrees. Identical points
                // give a bearing of 0.
                bearing = (float)(Math.Atan2(xDelta, yDelta) * 57.29577951308232);
                if (bearing < 0f)
                {
                    bearing = 360.0f + bearing;
                }
            }
            return bearing;
        }

        public double GetDistanceMeters(PointI targetPointI)
        {
            LatLon thisLatLon = ToLatLon();
            double lat1 = thisLatLon.Lat;
            double lon1 = thisLatLon.Lon;

            // The target is converted with this point's own reference and multiplier, using the
            // same formula and clamping as ToLatLon, so the PointI must be on this point's grid.
            double lat2 = (targetPointI.Y + RefLatLon.Y * MultLatLon.Y * 60f) / (MultLatLon.Y * 60);
            lat2 = Math.Max(-90, Math.Min(90, lat2));
            double lon2 = (targetPointI.X + RefLatLon.X * MultLatLon.X * 60f) / (MultLatLon.X * 60);
            lon2 = Math.Max(-180, Math.Min(180, lon2));

            return LatLon.GetDistanceMeters(lat1, lon1, lat2, lon2);
        }

        public double GetDistanceMeters(MIF targetMif)
        {
            LatLon thisLatLon = ToLatLon();
            double lat1 = thisLatLon.Lat;
            double lon1 = thisLatLon.Lon;
            // Unlike the PointI overload, the target converts with its own reference and
            // multiplier, so points on different grids still compare correctly.
            LatLon mifLatLon = targetMif.ToLatLon();
            double lat2 = mifLatLon.Lat;
            double lon2 = mifLatLon.Lon;

            return LatLon.GetDistanceMeters(lat1, lon1, lat2, lon2);
        }

        public bool IsValidMIF()
        {
            return IsValidMIF(X, Y);
        }

        public PointI ToPointI()
        {
            return new PointI(X, Y);
        }

        public LatLon ToLatLon()
        {
            return ToLatLon(RefLatLon, MultLatLon);
        }

        public LatLon ToLatLon(PointF refLatLon, PointI multLatLon)
        {
            // Inverse of the constructor's scaling, X / (multiplier × 60) + reference. Example: X
            // 30000, reference 151.0 and multiplier 1000 give 30000 / 60000 + 151 = 151.5.
            var latLon = new LatLon()
            {
                Lon = (X + refLatLon.X * multLatLon.X * 60f) / (multLatLon.X * 60),
                Lat = (Y + refLatLon.Y * multLatLon.Y * 60f) / (multLatLon.Y * 60),
            };

            // Protect against silly 
            latLon.Lon = Math.Max(-180, Math.Min(180, latLon.Lon));
            latLon.Lat = Math.Max(-90, Math.Min(90, latLon.Lat));
            return latLon;
        }

        /// <summary>
        /// Returns the copy boxed as object, so callers must cast it back to MIF.
        /// </summary>
        public object Clone()
        {
            return new MIF
            {
                X = X,
                Y = Y,
                Speed_mps = Speed_mps,
                Bearing = Bearing,
                IsGPSValid = IsGPSValid,
                RefLatLon = RefLatLon,
                MultLatLon = MultLatLon,
            };
        }

        private int GeoCordinateToMifCoordinate(double geoValue, double reference, double multiplier)
        {
            return (int)((geoValue - reference) * (multiplier * 60));
        }
    }
}
