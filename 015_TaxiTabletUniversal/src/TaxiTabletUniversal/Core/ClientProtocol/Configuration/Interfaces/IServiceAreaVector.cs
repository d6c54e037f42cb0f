using System.IO;
using TaxiTabletUniversal.Core.ClientProtocol.Tolls.Interfaces;
using TaxiTabletUniversal.Shared;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration.Interfaces
{
    /// <summary>
    /// A service area polygon or polyline. The Is and Base flags each come from one bit of a mask
    /// byte.
    /// </summary>
    public interface IServiceAreaVector
    {
        #region Properties (19) 

        IServiceAreaManager ServiceAreaManager { get; }

        string Name { get; set; }

        short Number { get; set; }

        PointI[] Points { get; set; }

        /// <summary>
        /// The lattitude longitude values for each point in Points.  The returned array is identical to calling WorldPointsConvertor.WorldToLatLonRadsArray(Points)
        /// </summary>
        LatLon[] LatLongs { get; }

        WorldRect Bounds { get; }

        PointI Centre { get; }

        ServiceAreaVector.AreaPolylineSettings PolylineSettings { get; }

        ushort DistanceHysteresis { get; }

        bool IsTaxiServiceBoundary { get; }//bit 7 of mask. 

        bool IsPolyline { get; }

        bool IsGantryTollArea { get; }//referring to the trigger for a gantry

        bool IsServiceAreaEventTrigger { get; }//bit 6 of mask.

        bool HasDistanceHysteresis { get; }//bit 5 of mask.

        bool IsSensorDynamicsEventTrigger { get; }//bit 3 of mask.

        bool BaseSendEventOnPolylineForwardCrossing { get; }//bit 2 of mask.

        bool BaseSendEventOnPolylineBackwardCrossing { get; }//bit 1 of mask.

        /// <summary>
        /// The comment says bit 1, the same as BaseSendEventOnPolylineBackwardCrossing. The bit
        /// most likely depends on whether the shape is a polygon or a polyline.
        /// </summary>
        bool BaseSendEventOnPolygonTriggerEntrance { get; }//bit 1 of mask.

        bool BaseSendEventOnPolygonTriggerExit { get; }//bit 0 of mask.

        /// <summary>
        /// LastTriggerPoint means something only while LastTriggerPointValid is true.
        /// </summary>
        bool LastTriggerPointValid { get; set; }

        PointI LastTriggerPoint { get; set; }

        string NameAndNumber { get; }
        string ShortNumber { get; }
        void DeserializeOne(Stream stream);

        void SerializeOne(Stream stream);
        #endregion Properties 

        #region Methods (1) 

        /// <summary>
        /// carP0 is the previous position and carP1 the current one, so the segment between them is
        /// tested against the area.
        /// </summary>
        bool IsCrossed(PointI carP0, PointI carP1);

        ServiceAreaVector.CrossingType Crossed(PointI carP0, PointI carP1);

        /// <summary>
        /// When it returns true, crossingAngle holds the angle at which the vehicle crossed.
        /// </summary>
        bool HasCrossedPolyline(PointI carP0, PointI carP1, out int crossingAngle);

        void VectorSupply(object context, int index, ref PointI ptA, ref PointI ptB);

        bool IsInside(PointI pt);

        bool Contains(IServiceAreaVector serviceAreaVectorToTest);

        bool Contains(WorldRect rectangle);

        /// <summary>
        /// This is the squared distance, so compare it against a squared threshold and skip the
        /// square root.
        /// </summary>
        double GetDistanceSqrdFromBoundary(PointI pt);

        #endregion Methods 
    }
}
