using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using TaxiTabletUniversal.Core.ClientProtocol.Configuration.Interfaces;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    /// <summary>
    /// Area Vector Structure.
    /// Must handle Polyline Bounds
    /// Taxi Service Boundary
    /// Normal Flagfall Area
    /// Distance Hysteresis Zones
    /// Service Area Triggered Events
    /// Dynamics Sensor Event Triggered Events
    /// </summary>
    public class ServiceAreaVector : IServiceAreaVector
    {
        private readonly IServiceAreaManager _serviceAreaManager;

        private short _number;
        private string _name;

        private ushort _settingsSize;
        private AreaFlags _areaFlags;

        private PointI _centre;
        private WorldRect _bounds;

        private AreaPolylineSettings _polylineSettings;

        private AreaBaseEventFlags _baseEventFlags;

        private ushort _distanceHysteresis;

        private PointI[] _points = Array.Empty<PointI>();
        private LatLon[] _LatLonPonts = Array.Empty<LatLon>();

        public ServiceAreaVector(IServiceAreaManager serviceAreaManager)
        {
            _serviceAreaManager = serviceAreaManager;
        }

        #region Area Settings Information
        
        /// <summary>
        /// The system sets a flag for this to generate the appropriate driver aleat when crossed
        /// </summary>
        public bool LastTriggerPointValid { get; set; }
        /// <summary>
        /// The system sets a flag for this to generate the appropriate driver of crossing
        /// </summary>
        public PointI LastTriggerPoint { get; set; }
        /// <summary>
        /// Area is a taxi service boundary
        /// </summary>
        public bool IsTaxiServiceBoundary => (_areaFlags & AreaFlags.TaxiServiceBoundary) == AreaFlags.TaxiServiceBoundary;
        /// <summary>
        /// Area is a polyline
        /// </summary>
        public bool IsPolyline => (_areaFlags & AreaFlags.Polyline) == AreaFlags.Polyline;
        /// <summary>
        /// Area is a gantry used to charge tolls
        /// </summary>
        public bool IsGantryTollArea => (_areaFlags & AreaFlags.GantryTollArea) == AreaFlags.GantryTollArea;
        /// <summary>
        /// Area is an event trigger point (check IsPolyLine and IsPolygon to know how it is triggered)
        /// </summary>
        public bool IsServiceAreaEventTrigger => (_areaFlags & AreaFlags.ServiceAreaEventTrigger) == AreaFlags.ServiceAreaEventTrigger;
        /// <summary>
        /// Distancehysteresis zone around the area
        /// </summary>
        public bool HasDistanceHysteresis => (_areaFlags & AreaFlags.DistanceHysteresisPresent) == AreaFlags.DistanceHysteresisPresent;
        /// <summary>
        /// Area is an event trigger point through dynamics sensor events
        /// </summary>
        public bool IsSensorDynamicsEventTrigger => (_areaFlags & AreaFlags.SensorDynamicsEventTrigger) == AreaFlags.SensorDynamicsEventTrigger;

        /// <summary>
        /// Due to base event settings, when true, a polyline event should be generated
        /// </summary>
        public bool BaseSendEventOnPolylineForwardCrossing => _baseEventFlags == AreaBaseEventFlags.PolylineForwardCrossing || _baseEventFlags == AreaBaseEventFlags.PolylineAnyCrossing;
        /// <summary>
        /// Due to base event settings, when true, a polyline event should be generated
        /// </summary>
        public bool BaseSendEventOnPolylineBackwardCrossing => _baseEventFlags == AreaBaseEventFlags.PolylineBackwardCrossing || _baseEventFlags == AreaBaseEventFlags.PolylineAnyCrossing;

        /// <summary>
        /// Due to base event settings, when true, a polygon event should be generated
        /// </summary>
        public bool BaseSendEventOnPolygonTriggerEntrance => _baseEventFlags == AreaBaseEventFlags.PolygonTriggerEntrance || _baseEventFlags == AreaBaseEventFlags.PolygonTriggerAny;
        /// <summary>
        /// Due to base event settings, when true, a polygon event should be generated
        /// </summary>
        public bool BaseSendEventOnPolygonTriggerExit => _baseEventFlags == AreaBaseEventFlags.PolygonTriggerExit || _baseEventFlags == AreaBaseEventFlags.PolygonTriggerAny;
        #endregion
        #region Public Properties
        public IServiceAreaManager ServiceAreaManager => _serviceAreaManager;

        public string Name
        {
            get => _name;
            set => _name = value;
        }

        public short Number
        {
            get => _number;
            set => _number = value;
        }

        public PointI[] Points
        {
            get => _points;
            set => _points=value;
        }

        public LatLon[] LatLongs => _LatLonPonts;

        public WorldRect Bounds => _bounds;
        public PointI Centre => _centre;

        public AreaPolylineSettings PolylineSettings => _polylineSettings;

        public ushort DistanceHysteresis => _distanceHysteresis;

        public string NameAndNumber => $"{_name} (A{_number})";

        public string ShortNumber => $"A{_number}";

        #endregion
        #region Calculation of System cached information
        /// <summary>
        /// Called internally in class
        /// No callable thread safety required.
        /// </summary>
        private void RecalculateBounds()
        {
            // Bounds start inverted so the first point always replaces them; with no points they
            // stay inverted and the rectangle has negative width and height.
            int l = int.MaxValue;
            int t = int.MaxValue;
            int r = int.MinValue;
            int b = int.MinValue;

            for (int i = 0; i < _points.Length; i++)
            {
                PointI pt = _points[i];
                if (pt.X < l) l = pt.X;
                if (pt.Y < t) t = pt.Y;
                if (pt.X > r) r = pt.X;
                if (pt.Y > b) b = pt.Y;
            }
            // WorldRect takes left, top, width, height, so a shape with points (10,20) and (40,70)
            // gives a rect at (10,20) of size 30 by 50.
            _bounds = new WorldRect(l, t, r - l, b - t);

            // The centroid walks every edge through VectorSupply, so it is only computed when
            // there is at least one point; an empty shape centres on the origin.
            if (_points.Length != 0)
            {
                _centre = Vector.CalculateCentroid(_points.Length, this, VectorSupply);
            }
            else
            {
                _centre = new PointI(0,0);

            }

        }
        #endregion

        #region Deserializing
        /// <summary>
        /// Called internally in class
        /// No callable thread safety required.
        /// </summary>
        public void DeserializeOne(Stream stream)
        {
            //
            // Retrieve and base Load singular elements 
            //

            if (!BinarySerializer.Deserialize(ref _number, stream))
            {
                throw new Exception("Service Areas Module expected Area Number");
            }

            if (!BinarySerializer.Deserialize(ref _name, stream))
            {
                throw new Exception(string.Format("Service Areas Module expected Area Name for Area {0}", _number));
            }

            //
            // Retrieve and base Load Point Count 
            //
            ushort pointsCount = 0;

            if (!BinarySerializer.Deserialize(ref pointsCount, stream))
            {
                throw new Exception(string.Format("Service Areas Module expected Area Points Count for Area {0}",
                   _number));
            }
            // Both arrays are sized from the stored count and stay index-aligned: LatLongs[k] is
            // always the converted form of Points[k].
            _points = new PointI[pointsCount];
            _LatLonPonts = new LatLon[pointsCount];

            //
            // Load Lat Long Struct Members
            //
            for (int k = 0; k < pointsCount; k++)
            {
                int x = 0, y = 0;

                if (!BinarySerializer.Deserialize(ref x, stream))
                {
                    throw new Exception(string.Format("ServiceAreas Module expected X Coord for Area {0}",
                        _number));
                }
                if (!BinarySerializer.Deserialize(ref y, stream))
                {
                    throw new Exception(string.Format("ServiceAreas Module expected Y Coord for Area {0}",
                        _number));
                }
                _points[k] = new PointI(x, y);
                // Each point is converted once at load using the current location reference, so a
                // later change of that reference does not update LatLongs.
                MIF mif = CovertToLocalMif(x, y);
                _LatLonPonts[k] =mif.ToLatLon();
            }
            #region Optional Extension Section
            // The settings block is length-prefixed so that readers can skip fields they do not
            // know; its size is read before the flags it describes.
            if (!BinarySerializer.Deserialize(ref _settingsSize, stream))
            {
                throw new Exception(string.Format("ServiceAreas Module expected Area Settings Size for Area {0}",
                    _number));
            }
            // Position is taken after the size field, so the size counts only the bytes that
            // follow it.
            int arrayStart = (int)stream.Position;
            //
            // Load the set of settings
            //
            int bitFlags = 0;
            // Flags use the variable-length more-flag encoding, so their byte count depends on the
            // value.
            if (!BinarySerializer.DeserializeMoreFlag(ref bitFlags, stream))
            {
                throw new Exception(string.Format("ServiceAreas Module expected Area Flags for Area {0}",
                    _number));
            }
            _areaFlags = (AreaFlags)bitFlags;
            
            // The optional fields are read in flag order: polyline angles, then base event flags,
            // then hysteresis. Changing this order would misread every later field.
            if (IsPolyline)
            {
                if (!BinarySerializer.Deserialize(ref _polylineSettings.CrossingAngle, stream))
                {
                    throw new Exception(string.Format("Service Areas Module expected Polyline Crossing Angle for Area {0}",
                        _number));
                }

                // SlackAngle is read with an out overload and CrossingAngle with a ref one; both
                // write straight into the settings struct field.
                if (!BinarySerializer.Deserialize(out _polylineSettings.SlackAngle, stream))
                {
                    throw new Exception(string.Format("Service Areas Module expected Polyline Slack Angle for Area {0}",
                        _number));
                }

            }
            
            // Either trigger kind carries the same one-byte base event flags.
            if (IsServiceAreaEventTrigger || IsSensorDynamicsEventTrigger)
            {
                if (!BinarySerializer.Deserialize(out byte areaBaseFlags, stream))
                {
                    throw new Exception(string.Format("ServiceAreas Module expected Base Event Flags for Area {0}",
                        _number));
                }
                _baseEventFlags = (AreaBaseEventFlags)areaBaseFlags;
            }
            
            if (HasDistanceHysteresis)
            {
                if (!BinarySerializer.Deserialize(ref _distanceHysteresis, stream))
                {
                    throw new Exception(string.Format("Service Areas Module expected Distance Hysteresis for Area {0}",
                        _number));
                }
            }

            //
            //forward jump to next packet
            //
            stream.Position = arrayStart + _settingsSize;
            #endregion
            // Bounds and centre must be recomputed after the points change, because IsInside
            // relies on the cached bounds.
            RecalculateBounds();

        }
        #endregion

        #region Serializing

        /// <summary>
        /// Serializes a Single Station 
        /// </summary>
        /// <param name="stream"></param>
        public void SerializeOne(Stream stream)
        {
            
        }
        #endregion


        /// <summary>
        /// Has the step passing over the points from carP0 to carP1 intersected with this line?
        /// </summary>
        /// <param name="carP0"></param>
        /// <param name="carP1"></param>
        /// <returns></returns>
        public bool IsCrossed(PointI carP0, PointI carP1)
        {
            // are carP0 and carP1 on the same side?
            return !(IsInside(carP0) == IsInside(carP1));
        }

        /// <summary>
        /// Check crossed.
        /// </summary>
        /// <param name="carP0">The p0.</param>
        /// <param name="carP1">The p1.</param>
        /// <returns>CrossingType.</returns>
        public CrossingType Crossed(PointI carP0, PointI carP1)
        {
            // For a closed shape, a crossing is a change in inside state between the two
            // positions. The direction comes from which end was inside.
            var result = CrossingType.Not;
            // are carP0 and carP1 on the same side?
            var p0Inside = IsInside(carP0);
            var p1Inside = IsInside(carP1);
            if (p0Inside != p1Inside)
            {
                // Leaving the shape means the first position was inside, which gives Outbound.
                result = p0Inside ? CrossingType.Outbound : CrossingType.Inbound;
            }

            return result;
        }

        /// <summary>
        /// Test if the path crosses a polyline
        /// </summary>
        /// <param name="carP0"></param>
        /// <param name="carP1"></param>
        /// <returns></returns>
        public bool HasCrossedPolyline(PointI carP0, PointI carP1, out int crossingAngle)
        {
            double c1 = 0, c2 = 0;
            double d1 = 0, d2 = 0;

            //
            // Work out angle limits (allow for quantizing)
            //
            double CrossingAngle = _polylineSettings.CrossingAngle;
            double SlackAngle = _polylineSettings.SlackAngle;

            double x0 = carP0.X;
            double y0 = carP0.Y;

            double diffX = carP1.X - x0;
            double diffY = carP1.Y - y0;

            // The sign of the configured angle selects direction sensitivity, and only its
            // magnitude is compared below. For example, -90 means that angles over 180 are
            // accepted, with the limit becoming 270.
            bool negAngle = CrossingAngle < 0.0;
            if (negAngle)
                CrossingAngle = -CrossingAngle;

            crossingAngle = 0;

            // Consecutive points form open segments here, with no closing edge, unlike
            // VectorSupply. A shape with one point has no segments and never reports a crossing.
            for (int i = 0; i < _points.Length - 1; ++i)
            {
                double x1 = _points[i + 0].X; // First Point location along lines
                double y1 = _points[i + 0].Y; // Second Point location along lines.

                double diffX2 = _points[i + 1].X - x1;
                double diffY2 = _points[i + 1].Y - y1;

                if (Vector.Intersect(x1, y1, diffX2, diffY2, x0, y0, diffX, diffY, ref c1, ref c2, ref d1, ref d2))
                {
                    // The angle is truncated to whole degrees before it is compared.
                    double angle = (int)Vector.GetClockwiseAngleBetween(diffX2, diffY2, diffX, diffY);
                    crossingAngle = (int)angle;

                    if (angle > 180)
                    {
                        //
                        // Angles greater than 180 are still valid in the edge conditions.
                        // eg: we are going from - (180 + (x) degrees) which is anticlockwise,
                        // and should also be treated as the same angle but anti clockwise.
                        //
                        if (!negAngle)
                            return false; // positive angle passed.

                        // This shifts the limit for the second half-turn, so the check below
                        // compares the angle against CrossingAngle+180-SlackAngle.
                        CrossingAngle += 180;
                    }

                    //
                    // Negative angle check
                    //
                    if (angle < CrossingAngle - SlackAngle)
                        return false;

                    // Only the first intersecting segment is evaluated; later segments are never
                    // tested.
                    return true;
                }

            }

            return false;


        }

        /// <summary>
        /// This callback supplies edge index for the Vector helpers. The modulo wraps the last
        /// point back to the first, so the polygon is treated as closed.
        /// </summary>
        public void VectorSupply(object context, int index, ref PointI ptA, ref PointI ptB)
        {
            ptA = _points[index];
            ptB = _points[(index + 1) % _points.Length];
        }

        public bool IsInside(PointI pt)
        {
            // The cheap bounding-rectangle test runs first, and the full polygon test is done only
            // for points within the bounds.
            bool rectTest = _bounds.Contains(pt);
            if (!rectTest)
                return false;

            return Vector.IsInside(pt, _points.Length, this, VectorSupply);
        }

        /// <summary>
        /// This is true only when every vertex of the other area lies inside this one; edges
        /// between those vertices are not checked. An area with no points is always contained.
        /// </summary>
        public bool Contains(IServiceAreaVector serviceAreaVectorToTest)
        {
            PointI[] pts = serviceAreaVectorToTest.Points;

            int cnt = 0;
            for (int i = 0; i < pts.Length; i++)
            {
                if (IsInside(pts[i]))
                    cnt++;
            }

            return cnt == pts.Length;
        }

        /// <summary>
        /// Only the four corners are tested.
        /// </summary>
        public bool Contains(WorldRect rectangle)
        {
            if (!IsInside(new PointI(rectangle.Left, rectangle.Top)))
                return false;
            if (!IsInside(new PointI(rectangle.Right, rectangle.Top)))
                return false;
            if (!IsInside(new PointI(rectangle.Left, rectangle.Bottom)))
                return false;
            if (!IsInside(new PointI(rectangle.Right, rectangle.Bottom)))
                return false;

            return true;
        }

        /// <summary>
        /// Gets the distance Sq from nearest boundary.
        /// </summary>
        /// <param name="pt">The pt.</param>
        /// <returns>System.Double.</returns>
        public double GetDistanceSqrdFromBoundary(PointI pt)
        {
            double closestSoFarSqrd = GetDistanceSqrdFromPoint(pt);

            PointI closestPoint = new PointI();

            //
            // Calculate Distances to Boundaries
            //
            for (int i = 0; i < _points.Length; i++)
            {
                var ptA = _points[i];
                // Wrapping to the first point includes the closing edge.
                var ptB = _points[(i + 1) % _points.Length]; // Next allways exists in list.

                closestPoint = Vector.NormalIntersection(pt, ptA, ptB);

                int l = Math.Min(ptA.X, ptB.X);
                int t = Math.Min(ptA.Y, ptB.Y);

                int r = Math.Max(ptA.X, ptB.X);
                int b = Math.Max(ptA.Y, ptB.Y);

                // A perpendicular foot outside the segment's box lies beyond an end of that edge,
                // so it is ignored and the vertex distance covers that case.
                if (closestPoint.X <= r && closestPoint.X >= l && closestPoint.Y <= b && closestPoint.Y >= t)
                {
                    double dist_sqrd = 0;
                    Vector.DistanceSqrd(pt, closestPoint, ref dist_sqrd);

                    if (dist_sqrd < closestSoFarSqrd)
                    {
                        closestSoFarSqrd = dist_sqrd;
                    }
                }
            }

            return closestSoFarSqrd;
        }

        /// <summary>
        /// Gets the distance Sq from point.
        /// </summary>
        /// <param name="pt">The pt.</param>
        /// <returns>System.Double.</returns>
        private double GetDistanceSqrdFromPoint(PointI pt)
        {
            double closestSqrd = double.MaxValue;

            //
            // Calculate Distances to Boundaries
            //
            for (int i = 0; i < _points.Length; i++)
            {
                var pt2 = _points[i];
                double dist_sqrd = 0;
                Vector.DistanceSqrd(pt, pt2, ref dist_sqrd);

                if (dist_sqrd < closestSqrd)
                {
                    closestSqrd = dist_sqrd;
                }
            }

            return closestSqrd;
        }

        /// <summary>
        /// This is the method to override if you change the format of the Y coordinate
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        protected virtual MIF CovertToLocalMif(int x, int y)
        {
            return new MIF(x, y, AppState.Location.RefLatLon, AppState.Location.MultLatLon);
        }

        public override string ToString()
        {
            return _name;
        }

        [Flags]
        public enum AreaFlags : int
        {
            TaxiServiceBoundary = 1,
            Polyline = 2,
            GantryTollArea = 4,
            ServiceAreaEventTrigger = 8,
            DistanceHysteresisPresent = 16,
            SensorDynamicsEventTrigger = 32
        }

        public struct AreaPolylineSettings
        {
            /// <summary>
            /// Crossing angle + or - for direction sensitive crossing
            /// </summary>
            public short CrossingAngle;
            
            /// <summary>
            /// Deviation x deg from crossing angle to permit crossing
            /// </summary>
            public byte SlackAngle;

        }

        /// <summary>
        /// A 1 indicates a forward Crossing or entry into the
        /// polygon;
        /// If this is a polygon and the vehicle is ready to depart a
        /// queueing area at the time that the vehicle goes forward
        /// over the polyline, or enters the polygon, a Vehicle
        /// becomes ready to depart event is issued.
        /// For forward direction events;
        /// The event is raised if the line is crossed from a negative
        /// side to a positive side of the line (on left side of line
        /// end to right);
        /// For basic settings,
        /// Positive side is always on the left;
        /// For the polygon form side is always outside the polygon,
        /// For the polyline form side is defined by left to right sense
        /// A 1 indicates a backward Crossing or exit of the polygon;
        /// If this is a polygon and the vehicle is changing
        /// connection status from connected to soon to clear or to no
        /// longer in a queueing area at the time that the vehicle
        /// exits the polygon, a Vehicle change connection status
        /// event is issued
        /// The event is raised if the line is crossed from a
        /// negative side to a positive side of the line (on left side of
        /// line and to right); For basic settings,
        /// Positive side is always is in the second direction
        /// For the polygon for side is always inside the polygon,
        /// For the polyline for side is defined by right to left sense
        /// 
        /// If a polygon enter and exit are both set the events are also raised
        /// when a vehicle is inside the polygon when it turns on;
        /// This is important as the vehicle must be inside the polygon on when it
        /// turns on as there is no way to determine exactly when a polygon is
        /// crossed from the outside (as opposed to a polyline which is only crosses fro
        /// a specific direction);
        /// if a vehicle passes through a forward polyline and then turns off before
        /// crossing another of these polylines no event is set (this is to prevent
        /// duplicate events in critical areas)
        /// 
        /// state is stored between relevant events:
        /// Bits are cleared when vehicle turns on, or when moves (takes new position) while off
        /// BaseArePointValid (whether or not BasePosition is valid)
        /// BaseWasInsidePolygon (a flag used to determine whether the vehicle
        /// changes inside or outside status)
        /// LastBasePosition (a permanent memory of the last position known);
        /// Used to determine whether the vehicle is crossing a polyline
        /// </summary>
        [Flags]
        public enum AreaBaseEventFlags : byte
        {
            /// <summary>
            /// These values are not independent bits. Polygon values are 0 to 3 and polyline values
            /// are 4 to 7, so PolylineAnyCrossing is 7. The Base properties compare the exact value
            /// rather than testing bits.
            /// </summary>
            PolygonNoTrigger           = 0,
            PolygonTriggerEntrance     = 1,
            PolygonTriggerExit     = 2,
            PolygonTriggerAny  =PolygonTriggerEntrance | PolygonTriggerExit,
            PolylineNoTrigger    = 4,
            PolylineForwardCrossing = 5, 
            PolylineBackwardCrossing = 6,
            PolylineAnyCrossing  = PolylineForwardCrossing | PolylineBackwardCrossing
        }
        public enum CrossingType
        {
            Not = 0,
            Inbound,
            Outbound
        }
    }
}
