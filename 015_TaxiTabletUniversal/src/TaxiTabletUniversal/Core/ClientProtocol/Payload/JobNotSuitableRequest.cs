/*
 * Builds the three-byte payload that reports a job as not suitable. It holds the job index as a
 * big-endian 16-bit value, followed by one byte for the reason code.
 */
using System;
using System.IO;
using System.Linq;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class JobNotSuitableRequest : BasePacket
    {
        public int JobIndex { get; set; }
        public NotSuitableReasonType NotSuitableReason { get; set; }

        /// <summary>
        /// These numbers are the wire codes sent to dispatch, so existing values must not be
        /// renumbered. The wire codes of the last three (14 to 16) are not known here; they
        /// follow the others.
        /// </summary>
        public enum NotSuitableReasonType
        {
            None                                        = 0,
            NotLoggedOn                                 = 1,
            Inhibited                                   = 2,
            LoggingOnOrLoggingOff                       = 3,   
            OnHold                                      = 4,
            JobOfferOnboard                             = 5,
            ExpectingAJob                               = 6,
            OnPenalty                                   = 7,
            JobOnboardWithDisableCover                  = 8,
            AlarmTriggered                              = 9,
            StreetHailOverride                          = 10, 
            OutsideDriverDestination                    = 11,
            OnboardJobLimitBreached                     = 12,
            StreetHailOverrideWithJobRejectPenaltyApplied = 13,
            RejectedAfterStartingMeter                  = 14,
            ProceedingInProgress                        = 15,
            NotSpecified                                = 16
        }

        public byte[] ToByte()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // Only the low 16 bits of JobIndex are written, so 300 (0x012C) goes out as 0x01
                // then 0x2C, and any higher bits are dropped.
                ms.WriteByte((byte)(JobIndex >> 8));
                ms.WriteByte((byte)(JobIndex));
                // Convert.ToByte uses the enum's numeric value, so every defined reason fits in
                // one byte, while an undefined value above 255 throws OverflowException instead of
                // wrapping.
                ms.WriteByte(Convert.ToByte(NotSuitableReason));

                return ms.ToArray();
            }
        }
    }
}
