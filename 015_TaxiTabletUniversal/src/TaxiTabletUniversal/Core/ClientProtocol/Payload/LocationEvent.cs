/*
 * Encodes and decodes a location-event payload. It starts with a big-endian 16-bit index, one byte
 * each for leg index and event type, and a MoreFlags content field. Optional sections follow for
 * fare, distance, passengers, message ID, next-leg tariff number, selected extras and next-leg
 * tariff ID. Setting an optional property turns on its content bit, and ToByte writes, and Parse
 * reads, only the sections whose bits are set, in that fixed order. LocationEventPassengerInfo
 * writes each passenger entry as a length-prefixed block.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload;
public class LocationEvent : BasePacket
{
    public LocationEvent()
    {
    }

    int _indexNumber = 0;
    public int IndexNumber
    {
        get { return _indexNumber; }
        set
        {
            if (value != _indexNumber)
            {
                _indexNumber = value;
            }
        }
    }

    int _legIndex = 0;
    public int LegIndex
    {
        get { return _legIndex; }
        set { _legIndex = value; }
    }

    LocationEventType _eventType;
    public LocationEventType EventType
    {
        get { return _eventType; }
        set { _eventType = value; }
    }

    /// <summary>
    /// Content bits are 0x01 fare, 0x02 distance, 0x04 passengers, 0x08 message ID, 0x10 next-leg
    /// tariff number, 0x20 selected extras and 0x40 next-leg tariff ID. Only the passenger bit can
    /// be cleared once set.
    /// </summary>
    private uint _contentFlags = 0;

    public bool HasFare { get { return (_contentFlags & 0x01) == 0x01; } }
    int _fare = 0;
    public int Fare
    {
        get { return _fare; }
        set
        {
            _fare = value;
            _contentFlags |= 0x01;
        }
    }

    public bool HasDistanceTravelled
    {
        get { return ((_contentFlags & 0x02) == 0x02); }
    }

    int _distanceTravelled;
    public int DistanceTravelled
    {
        get { return _distanceTravelled; }
        set
        {
            _distanceTravelled = value;
            _contentFlags |= 0x02;
        }
    }

    public bool HasPassengerInfo
    {
        get { return ((_contentFlags & 0x04) == 0x04); }
        set
        {
            if (value)
                _contentFlags |= 0x04;
            else
                _contentFlags &= ~0x04u;
        }
    }

    LocationEventPassengerInfo[] _passengers = Array.Empty<LocationEventPassengerInfo>();
    public LocationEventPassengerInfo[] Passengers
    {
        get
        {
            return _passengers;
        }
        set
        {
            // Null is stored as an empty array, and the passenger bit is on only for a non-empty
            // array, so an empty list is not sent.
            _passengers = value ?? Array.Empty<LocationEventPassengerInfo>();

            HasPassengerInfo = (value != null) && (value.Length > 0);
        }
    }

    public bool HasMessageID
    {
        get { return ((_contentFlags & 0x08) == 0x08); }
    }

    uint _messageID;
    public uint MessageID
    {
        get { return _messageID; }
        set
        {
            _messageID = value;
            _contentFlags |= 0x08;
        }
    }

    public bool HasNextLegTariffNumber
    {
        get { return ((_contentFlags & 0x10) == 0x10); }
    }

    byte _NextLegTariff = 0;
    public byte NextLegTariff
    {
        get { return _NextLegTariff; }
        set
        {
            _NextLegTariff = value;
            _contentFlags |= 0x10;
        }
    }

    public bool HasNextLegTariffId
    {
        get { return ((_contentFlags & 0x40) == 0x40); }
    }

    int _NextLegTariffId = 0;
    public int NextLegTariffId
    {
        get
        {
            return _NextLegTariffId;
        }
        set
        {
            _NextLegTariffId = value;
            _contentFlags |= 0x40;
        }
    }

    public bool HasSelectedExtras
    {
        get { return ((_contentFlags & 0x20) == 0x20); }
    }

    uint[] _SelectedExtras = Array.Empty<uint>();
    public uint[] SelectedExtras
    {
        get { return _SelectedExtras; }
        set
        {
            _SelectedExtras = value;
            _contentFlags |= 0x20;
        }
    }

    public byte[] ToByte()
    {
        using (MemoryStream ms = new MemoryStream())
        {
            // The index goes out as two bytes, high byte first, so only values up to 65535 survive
            // the round trip.
            ms.WriteByte((byte)(_indexNumber >> 8));
            ms.WriteByte((byte)(_indexNumber));

            // Only the low byte of the leg index is sent; Parse reads it back as 0–255.
            ms.WriteByte((byte)_legIndex);

            ms.WriteByte((byte)_eventType);

            MoreFlags contentFlags = new MoreFlags(_contentFlags);
            contentFlags.ToStream(ms);

            if (HasFare)
            {
                MoreFlags16 fare = new MoreFlags16((uint)_fare);
                fare.ToStream(ms);
            }

            if (HasDistanceTravelled)
            {
                // Sent in 50-metre units over two bytes and truncated as in JobReject, so 275 m
                // goes out as 5 and comes back as 250 m.
                int distanceIn50s = _distanceTravelled / 50;
                ms.WriteByte((byte)(distanceIn50s >> 8));
                ms.WriteByte((byte)(distanceIn50s));
            }

            if (HasPassengerInfo)
            {
                // The count is a single byte, so it must be at most 255 to match the number of
                // entries written after it.
                ms.WriteByte((byte)_passengers.Length);

                for (int index = 0; index < _passengers.Length; index++)
                {
                    _passengers[index].ToStream(ms);
                }
            }

            if (HasMessageID)
            {
                // Only the low byte of the message ID is written and read back.
                ms.WriteByte((byte)_messageID);
            }

            if (HasNextLegTariffNumber)
            {
                ms.WriteByte(_NextLegTariff);
            }

            if (HasSelectedExtras)
            {
                MoreFlags length = new MoreFlags((uint)_SelectedExtras.Length);
                length.ToStream(ms);

                foreach (uint extra in _SelectedExtras)
                {
                    // Each extra is preceded by its length, always 4 here, followed by its four
                    // bytes from high to low.
                    ms.WriteByte(4);
                    ms.WriteByte((byte)((extra >> 24) & 0xff));
                    ms.WriteByte((byte)((extra >> 16) & 0xff));
                    ms.WriteByte((byte)((extra >> 8) & 0xff));
                    ms.WriteByte((byte)((extra) & 0xff));
                }
            }

            if (HasNextLegTariffId)
            {
                WriteBigEndian(ms, _NextLegTariffId);
            }

            return ms.ToArray();
        }
    }

    public void Parse(byte[] sourceBytes)
    {
        int byteIndex = 0;

        _indexNumber = sourceBytes[byteIndex++] << 8;
        _indexNumber |= sourceBytes[byteIndex++];

        _legIndex = sourceBytes[byteIndex++];

        _eventType = (LocationEventType)sourceBytes[byteIndex++];

        MoreFlags contentFlags = new MoreFlags();
        contentFlags.Parse(sourceBytes, ref byteIndex);
        _contentFlags = contentFlags.ToUInt32();

        // Each optional section is read only when its bit is set, in the same order ToByte writes
        // them, so the two methods must change together.
        if (HasFare)
        {
            MoreFlags16 fare = new MoreFlags16();
            fare.Parse(sourceBytes, ref byteIndex);
            // The fare is written to _fare directly, so the content bit comes from the decoded
            // flags rather than from the setter.
            _fare = (int)fare.ToUInt32();
        }

        if (HasDistanceTravelled)
        {
            _distanceTravelled = sourceBytes[byteIndex++] << 8;
            _distanceTravelled |= sourceBytes[byteIndex++];
            _distanceTravelled *= 50;
        }

        if (HasPassengerInfo)
        {
            int passengerCount = sourceBytes[byteIndex++];

            _passengers = new LocationEventPassengerInfo[passengerCount];

            for (int index = 0; index < passengerCount; index++)
            {
                // Reads the block length and the four leading fields as one byte each, then skips
                // length - 4 bytes. The rest of the block, such as the fares, is passed over.
                int length = sourceBytes[byteIndex++];
                _passengers[index] = new LocationEventPassengerInfo();
                _passengers[index].PassengerType = sourceBytes[byteIndex++];
                _passengers[index].MobilityType = sourceBytes[byteIndex++];
                _passengers[index].FareType = sourceBytes[byteIndex++];
                _passengers[index].Count = sourceBytes[byteIndex++];

                byteIndex += length - 4;
            }
        }

        if (HasMessageID)
        {
            _messageID = sourceBytes[byteIndex++];
        }

        if (HasNextLegTariffNumber)
        {
            _NextLegTariff = sourceBytes[byteIndex++];
        }

        if (HasSelectedExtras)
        {
            MoreFlags length = new MoreFlags();
            length.Parse(sourceBytes, ref byteIndex);

            List<uint> extras = new();
            for (uint numberOfExtras = 0; numberOfExtras < length.ToUInt32(); numberOfExtras++)
            {
                // Reads the extra's declared length and takes a big-endian uint from the start of
                // its data. It then jumps by the declared length from that start, so an extra
                // announced as 4 bytes advances 4.
                MoreFlags tmp = new MoreFlags();
                tmp.Parse(sourceBytes, ref byteIndex);
                int position = byteIndex;
                uint extra;
                base.ReadBigEndian(sourceBytes, ref byteIndex, out extra);
                extras.Add(extra);
                byteIndex = position;
                byteIndex += (int)tmp.ToUInt32();
            }
            _SelectedExtras = extras.ToArray();
        }

        if (HasNextLegTariffId)
        {
            ReadBigEndian(sourceBytes, ref byteIndex, out int NextLegTariffId);
            // Assigned through the property, which also sets the 0x40 bit that is already set
            // here.
            this.NextLegTariffId = NextLegTariffId;
        }
    }
}
