/*
 * Serialises a supervisor request whose content depends on the flag bits set through the boolean
 * properties. ToByte writes the flags first, then the car number, area number and message id, each
 * only when a flag that needs it is set. SuspendCarRequest has no property here and can only reach
 * the output through _flags.
 */
using System;
using System.Linq;
using TaxiTabletUniversal.Core.ClientProtocol;
using System.IO;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class MobileSupervisorRequest : BasePacket
    {
        public enum ContentFlags
        {
            None = 0x0,
            CarDetailsRequest = 0x01,
            AreaDetailsRequest = 0x02,
            MessageCarRequest = 0x04,
            SuspendCarRequest = 0x08
        }
        ContentFlags _flags;

        public bool IsCarDetailsRequest { get { return ((_flags & ContentFlags.CarDetailsRequest) != 0); } set { if (value) _flags |= ContentFlags.CarDetailsRequest; else _flags &= ~ContentFlags.CarDetailsRequest; } }
        public bool IsAreaDetailsRequest { get { return ((_flags & ContentFlags.AreaDetailsRequest) != 0); } set { if (value) _flags |= ContentFlags.AreaDetailsRequest; else _flags &= ~ContentFlags.AreaDetailsRequest; } }

        public bool IsMessageCar { get { return ((_flags & ContentFlags.MessageCarRequest) != 0); } set { if (value) _flags |= ContentFlags.MessageCarRequest; else _flags &= ~ContentFlags.MessageCarRequest; } }

        public string CarNumber { get; set; }
        public Int16 AreaNumber { get; set; }

        public UInt16 MessageId { get; set; }

        public byte[] ToByte()
        {
            using var theData = new MemoryStream();

            // The flags lead the payload so the receiver knows which fields follow.
            WriteBigEndianMoreFlag(theData, (int)_flags);

            // The null-terminated car number is needed both for a car-details request and for
            // messaging a car. For example, flags 0x05 produce the flags, the car number text,
            // then MessageId.
            if (IsCarDetailsRequest || IsMessageCar)
            {
                var cn = new NullTerminatedText(CarNumber);
                cn.ToStream(theData);
            }
            if (IsAreaDetailsRequest)
            {
                WriteBigEndian(theData, AreaNumber);
            }
            if (IsMessageCar)
            {
                WriteBigEndian(theData, MessageId);
            }
            return theData.ToArray();
        }

        public void Parse(byte[] data)
        {

        }
    }
}
