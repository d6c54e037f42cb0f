/*
 * A plain holder for one gantry check. Its fields match the values TollGantry.IsCrossed writes to
 * its log line: fence hits, the car segment, cosines and distances, plus activation objects.
 */
using System;

namespace TaxiTabletUniversal.Core.ClientProtocol.Tolls
{
    public class TollGantryEvent
    {
        public UInt16 GantryID;

        public Boolean CrossedEntranceFence;
        public Boolean CrossedExitFence;

        public Boolean EventActivated;
        // Last car coordinate
        public Int32 LastCarX;
        public Int32 LastCarY;

        // Current car coordinate
        public Int32 CarX;
        public Int32 CarY;

        // Angle calculations
        public Double CosAngleEntrance;
        public Double DistanceEntrance;
        public Double CosAngleExit;
        public Double DistanceExit;

        public Int32 ActivationObject1;
        public Int32 ActivationObject2;

        public TollGantryEvent()
        { }
    }
}
