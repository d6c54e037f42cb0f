/*
 * Describes one passenger group in a location event and writes it as a length-prefixed block. The
 * block holds type, mobility, fare type and count as MoreFlags values, then a content-flags value.
 * After that come whichever of calculated fare, calculated deductible and paid fare are flagged,
 * each as MoreFlags16. Setting one of those three properties turns its flag on, and none can be
 * turned off.
 */
using System;
using System.IO;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload;

public class LocationEventPassengerInfo
{
    [Flags]
    public enum PassengerContentFlags : byte
    {
        IncludesCalculatedFare = 0x01,
        IncludesCalculatedDeductible = 0x02,
        IncludesPaidFare = 0x04
    }

    /// <summary>
    /// Starts with no bits set, so a passenger with only the four base fields writes no fare
    /// values.
    /// </summary>
    PassengerContentFlags _passengerContentFlags;

    public uint PassengerType { get; set; }
    public uint MobilityType { get; set; }
    public uint FareType { get; set; }
    public uint Count { get; set; }
    private uint _calculatedFare;
    public uint CalculatedFare
    {
        get { return _calculatedFare; }
        set
        {
            _calculatedFare = value;
            _passengerContentFlags |= PassengerContentFlags.IncludesCalculatedFare;
        }
    }

    private uint _calculatedDeductible;
    public uint CalculatedDeductible
    {
        get { return _calculatedDeductible; }
        set
        {
            _calculatedDeductible = value;
            _passengerContentFlags |= PassengerContentFlags.IncludesCalculatedDeductible;
        }
    }

    private uint _paidFare;
    public uint PaidFare
    {
        get { return _paidFare; }
        set
        {
            _paidFare = value;
            _passengerContentFlags |= PassengerContentFlags.IncludesPaidFare;
        }
    }

    /// <summary>
    /// Each Includes property reads one bit; ToStream writes the optional values in bit order 0x01,
    /// 0x02, 0x04.
    /// </summary>
    public bool IncludesIncludesCalculatedFare
    {
        get { return ((_passengerContentFlags & PassengerContentFlags.IncludesCalculatedFare) == PassengerContentFlags.IncludesCalculatedFare); }
    }

    public bool IncludesCalculatedDeductible
    {
        get { return ((_passengerContentFlags & PassengerContentFlags.IncludesCalculatedDeductible) == PassengerContentFlags.IncludesCalculatedDeductible); }
    }

    public bool IncludesPaidFare
    {
        get { return ((_passengerContentFlags & PassengerContentFlags.IncludesPaidFare) == PassengerContentFlags.IncludesPaidFare); }
    }

    internal void ToStream(MemoryStream stream)
    {
        MoreFlags passengerType = new MoreFlags(PassengerType);
        MoreFlags mobilityType = new MoreFlags(MobilityType);
        MoreFlags fareType = new MoreFlags(FareType);
        MoreFlags count = new MoreFlags(Count);
        // The cast keeps the enum's byte value, so only bits 0–2 can be set.
        MoreFlags passengerContentFlags = new MoreFlags((uint)_passengerContentFlags);

        // The body goes to a scratch stream first because its length must be written before it.
        using (MemoryStream tmp = new MemoryStream())
        {
            passengerType.ToStream(tmp);
            mobilityType.ToStream(tmp);
            fareType.ToStream(tmp);
            count.ToStream(tmp);

            passengerContentFlags.ToStream(tmp);

            if (IncludesIncludesCalculatedFare)
            {
                MoreFlags16 calculatedFare = new MoreFlags16(CalculatedFare);
                calculatedFare.ToStream(tmp);
            }

            if (IncludesCalculatedDeductible)
            {
                MoreFlags16 calculatedDeductible = new MoreFlags16(CalculatedDeductible);
                calculatedDeductible.ToStream(tmp);
            }

            if (IncludesPaidFare)
            {
                MoreFlags16 paidFare = new MoreFlags16(PaidFare);
                paidFare.ToStream(tmp);
            }

            //entire length encoded
            MoreFlags length = new MoreFlags((uint)tmp.Length);
            // The MoreFlags length lets a reader skip the whole body, including fields it does not
            // decode, as LocationEvent.Parse does with length - 4.
            length.ToStream(stream);
            tmp.WriteTo(stream);
        }
    }
}
