/*
 * Reads one fence segment as two big-endian coordinate pairs. It converts each pair into a local
 * planar point with the shared location reference and scale in AppState.Location, and keeps the
 * same endpoints as latitude and longitude. That reference must be set before parsing, because
 * every conversion reads it.
 */
using System;
using TaxiTabletUniversal.Core.ClientProtocol.Tolls.Interfaces;
using TaxiTabletUniversal.Shared;
using System.Runtime.Serialization;

namespace TaxiTabletUniversal.Core.ClientProtocol.Tolls
{
    [DataContract]
    public class TollGantryFence : ByteConverterUtil, ITollGantryFence
    {
        /// <summary>
        /// Written by TollGantry.IsCrossed and ClearCrossingHistory to carry crossing state between
        /// calls.
        /// </summary>
        [DataMember]
        public Boolean Crossed { get; set; }
        [DataMember]
        public PointI XY0 { get; protected set; }
        [DataMember]
        public PointI XY1 { get; protected set; }
        [DataMember]
        public LatLon[] Line { get; protected set; }

        public TollGantryFence()
        {
            Line = Array.Empty<LatLon>();
        }

        public TollGantryFence(byte[] data, ref int byteIndex)
        {
            Parse(data, ref byteIndex);
        }

        public void Parse(Byte[] data, ref Int32 byteIndex)
        {
            // The order in the data is y then x for each endpoint.
            Int32 y0; ReadBigEndian(data, ref byteIndex, out y0);
            Int32 x0; ReadBigEndian(data, ref byteIndex, out x0);
            Int32 y1; ReadBigEndian(data, ref byteIndex, out y1);
            Int32 x1; ReadBigEndian(data, ref byteIndex, out x1);

            MIF mifPoint0 = CovertToLocalMif(x0, y0);
            MIF mifPoint1 = CovertToLocalMif(x1, y1);
            XY0 = mifPoint0.ToPointI();
            XY1 = mifPoint1.ToPointI();

            Line = new LatLon[] { mifPoint0.ToLatLon(), mifPoint1.ToLatLon() };
        }

        protected virtual MIF CovertToLocalMif(Int32 x, Int32 y)
        {
            // Scales by 1/1000, subtracts 60 times the reference coordinate, then applies the
            // multiplier; for example x = 3,000,000, RefLatLon.X = 49 and MultLatLon.X = 100 gives
            // (3000 − 2940) × 100 = 6000.
            Double dx = (x / 1000.0 - AppState.Location.RefLatLon.X * 60) * AppState.Location.MultLatLon.X;
            Double dy = (y / 1000.0 - AppState.Location.RefLatLon.Y * 60) * AppState.Location.MultLatLon.Y;
            // The cast truncates toward zero, so fractions of a local unit are dropped.
            return new MIF((Int32)dx, (Int32)dy, AppState.Location.RefLatLon, AppState.Location.MultLatLon);
        }

    }
}
