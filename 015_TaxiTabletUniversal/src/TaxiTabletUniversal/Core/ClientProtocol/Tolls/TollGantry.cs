/*
 * Reads one toll gantry record from a big-endian byte buffer and decides whether a car's movement
 * crosses it. Parse reads a size prefix, then the name and text-to-speech strings, the gantry and
 * road IDs, two fences, a flag set and an angle threshold, and reads event data only when the
 * flags and remaining size allow it. IsCrossed tests a movement segment against both fences and
 * keeps state across calls in each fence's Crossed flag, so an entrance seen in one step can pair
 * with an exit seen in a later step. ClearCrossingHistory resets that state.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using TaxiTabletUniversal.Shared;
using TaxiTabletUniversal.Core.ClientProtocol.Tolls.Interfaces;

namespace TaxiTabletUniversal.Core.ClientProtocol.Tolls
{
    [DataContract]
    public class TollGantry : ByteConverterUtil, ITollGantry
    {
        #region inner-class-definition

        /// <summary>
        /// Counts the bytes after the size field itself; Parse uses it to find where the record
        /// ends.
        /// </summary>
        [DataMember]
        public UInt16 Size { get; set; }

        [DataMember]
        public String Name { get; set; }

        [DataMember]
        public String TextToSpeech { get; set; }

        [DataMember]
        public UInt16 ID { get; set; }

        [DataMember]
        public UInt16 TollRoadID { get; set; }

        [DataMember]
        public ITollGantryFence Entrance { get; set; }

        [DataMember]
        public ITollGantryFence Exit { get; set; }

        /// <summary>
        /// A bit set; each Is... property below tests one bit, so several can be true at once.
        /// </summary>
        [DataMember]
        public TollGantryFlags Flags { get; set; }

        [DataMember]
        public byte AngleThreshold { get; set; }
        
        /// <summary>
        /// These three are read only for event-based gantries whose record has room for them;
        /// otherwise they stay at their current values, zero on a freshly parsed instance.
        /// </summary>
        [DataMember]
        public byte ActivationEventID { get; set; }
        [DataMember]
        public UInt32 ActivationEventObject1 { get; set; }
        [DataMember]
        public UInt32 ActivationEventObject2 { get; set; }

        /// <summary>
        /// IsCrossed never sets this; only ClearCrossingHistory writes it.
        /// </summary>
        [DataMember]
        public Boolean Crossed { get; set; }
        [DataMember]
        public UInt32 TimeStamp { get; set; }

        /// <summary>
        /// True when either ramp bit is set.
        /// </summary>
        public bool IsRamp
        {
            get
            {
                return IsOnRamp || IsOffRamp;
            }
        }

        public bool IsOnRamp
        {
            get
            {
                return (Flags & TollGantryFlags.OnRamp) == TollGantryFlags.OnRamp;
            }
        }

        public bool IsOffRamp
        {
            get
            {
                return (Flags & TollGantryFlags.OffRamp) == TollGantryFlags.OffRamp;
            }
        }

        public bool IsEventBased
        {
            get
            {
                return (Flags & TollGantryFlags.EventBased) == TollGantryFlags.EventBased;
            }
        }

        public bool IsVirtual
        {
            get
            {
                return (Flags & TollGantryFlags.Virtual) == TollGantryFlags.Virtual;
            }
        }

        public bool IsTimeGuard
        {
            get
            {
                return (Flags & TollGantryFlags.TimeGuard) == TollGantryFlags.TimeGuard;
            }
        }

        public bool IsTunnel
        {
            get
            {
                return (Flags & TollGantryFlags.Tunnel) == TollGantryFlags.Tunnel;
            }
        }

        #endregion inner-class-definition

        /// <summary>
        /// Gives empty strings and blank fences so a gantry built without data has no null members.
        /// </summary>
        public TollGantry()
        {
            Name = String.Empty;
            TextToSpeech = String.Empty;
            Entrance = CreateTollGantryFence();
            Exit = CreateTollGantryFence();
        }

        /// <summary>
        /// Leaves byteIndex at the end of this record, ready for the next one in the buffer.
        /// </summary>
        public TollGantry(byte[] data, ref int byteIndex)
        {
            Parse(data, ref byteIndex);
        }

        public void Parse(byte[] data, ref int byteIndex)
        {
            UInt16 size; ReadBigEndian(data, ref byteIndex, out size);
            // Start of the record body; Size is measured from here.
            int curIndex = byteIndex;
            String name; ReadBigEndian(data, ref byteIndex, out name);
            String textToSpeech; ReadBigEndian(data, ref byteIndex, out textToSpeech);
            UInt16 id; ReadBigEndian(data, ref byteIndex, out id);
            UInt16 tollRoadID; ReadBigEndian(data, ref byteIndex, out tollRoadID);
            Entrance = CreateTollGantryFence(data, ref byteIndex);
            Exit = CreateTollGantryFence(data, ref byteIndex);
            MoreFlags flags = new MoreFlags();
            flags.Parse(data, ref byteIndex);
            this.Flags = (TollGantryFlags)flags.ToUInt32();
            Byte angleThreshold; ReadBigEndian(data, ref byteIndex, out angleThreshold);

            // Size and Flags must both be set before the event check below, which reads them
            // through the properties.
            Size = size;
            Name = name;
            TextToSpeech = textToSpeech;
            ID = id;
            TollRoadID = tollRoadID;
            AngleThreshold = angleThreshold;
            // 9 bytes is the event ID (1) plus two UInt32 objects (4 + 4); with fewer bytes left
            // the event block is skipped.
            if (IsEventBased && (curIndex + Size - byteIndex) >= 9)
            {
                Byte eventID; ReadBigEndian(data, ref byteIndex, out eventID);
                UInt32 eventObject1; ReadBigEndian(data, ref byteIndex, out eventObject1);
                UInt32 eventObject2; ReadBigEndian(data, ref byteIndex, out eventObject2);
                ActivationEventID = eventID;
                ActivationEventObject1 = eventObject1;
                ActivationEventObject2 = eventObject2;
            }

            // Jumps to the declared end of the record whatever the fields consumed, so trailing
            // bytes this code does not read are skipped.
            byteIndex = curIndex + Size;
        }

        /// <summary>
        /// Overridable factories, so a subclass can supply its own fence type for both the blank
        /// and the parsed case.
        /// </summary>
        protected virtual ITollGantryFence CreateTollGantryFence()
        {
            return new TollGantryFence();
        }
        protected virtual ITollGantryFence CreateTollGantryFence(byte[] data, ref int byteIndex)
        {
            return new TollGantryFence(data, ref byteIndex);
        }

        /// <summary>
        /// Returns true only when this step completes a crossing: either both fences are passed in
        /// one step with the entrance's distance value smaller than the exit's, or the exit is
        /// passed now after the entrance was marked in an earlier call.
        /// </summary>
        public bool IsCrossed(PointI carP0, PointI carP1)
        {
            Double cosAngle0 = 0.0;
            Double cosAngle1 = 0.0;
            bool anglePassed0 = false;
            bool anglePassed1 = false;
            bool crossed = false;
            bool twoFencesCrossed = Vector.Intersect(Entrance.XY0, Entrance.XY1, carP0, carP1, out double distQ0);
            bool crossedExitFence = Vector.Intersect(Exit.XY0, Exit.XY1, carP0, carP1, out double distQ1);
            if (twoFencesCrossed && Vector.GetDotProductNormalized(Entrance.XY0, Entrance.XY1, carP0, carP1, ref cosAngle0))
            {
                // A fence counts only if the movement is steep enough to it; with AngleThreshold
                // 70 the check is |cos| < 0.70, so an angle under about 45.6° from the fence line
                // fails.
                anglePassed0 = Math.Abs(cosAngle0) < AngleThreshold / 100.0;
            }
            if (crossedExitFence && Vector.GetDotProductNormalized(Exit.XY0, Exit.XY1, carP0, carP1, ref cosAngle1))
            {
                anglePassed1 = Math.Abs(cosAngle1) < AngleThreshold / 100.0;
            }
            // If both pass but the exit's distance value is not larger, nothing is marked and the
            // result is false.
            if (anglePassed0 && anglePassed1)
            {
                if (distQ0 < distQ1)
                {
                    crossed = true;
                }
            }
            else if (anglePassed0)
            {
                // Only the entrance is remembered here; the result stays false until the exit is
                // passed.
                Entrance.Crossed = true;
            }
            else if (anglePassed1)
            {
                // Exit.Crossed is set even without a prior entrance, and neither fence flag is
                // cleared here.
                Exit.Crossed = true;
                if (Entrance.Crossed)
                {
                    crossed = true;
                }
            }
            // Logs any segment intersection, including ones that failed the angle test.
            if (twoFencesCrossed || crossedExitFence)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("Toll Event for Gantry {0}: ", ID)
                .AppendFormat("({0},{1}) ", carP0.X, carP0.Y)
                .AppendFormat("-> ({0},{1}), ", carP1.X, carP1.Y)
                .AppendFormat("CrossedEntranceFence={0}, ", twoFencesCrossed)
                .AppendFormat("CrossedExitFence={0}, ", crossedExitFence)
                .AppendFormat("cosAngleEntrance={0}, ", cosAngle0)
                .AppendFormat("tQ_Entrance={0}, ", distQ0)
                .AppendFormat("cosAngleExit={0}, ", cosAngle1)
                .AppendFormat("tQ_Exit={0}", distQ1);
                ReportLogEvent("Tolls", sb.ToString(), LogPriority.HIGH);
            }
            return crossed;
        }

        /// <summary>
        /// Needed between trips; otherwise an old entrance mark can turn a later lone exit pass
        /// into a crossing.
        /// </summary>
        public void ClearCrossingHistory()
        {
            Entrance.Crossed = false;
            Exit.Crossed = false;
            this.Crossed = false;
        }

        /// <summary>
        /// Overridable so logging can be redirected.
        /// </summary>
        protected virtual void ReportLogEvent(String eventName, String message, LogPriority logPriority)
        {
            Logger.LogInformation(eventName, message, logPriority, null);
        }
    }
}
