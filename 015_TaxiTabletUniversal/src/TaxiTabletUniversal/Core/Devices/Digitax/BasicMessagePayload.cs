/*
 * Base for Digitax payloads: subclasses override the two parse hooks and the two stream hooks, and
 * callers use Parse and Serialize, which pick the ASCII or the binary path from a flag. The binary
 * path unescapes incoming bytes before ParseBinary and escapes whatever ToStreamBinary writes. The
 * ASCII path passes bytes through untouched. By default, parsing reports success and serialization
 * yields an empty array.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TaxiTabletUniversal.Core.ClientProtocol;


namespace TaxiTabletUniversal.Core.Devices.Digitax;

public abstract class BasicMessagePayload : ByteConverter
{
    protected const string EventName = "Digitax";
    /// <summary>
    /// Bytes that must not appear raw in binary output. The escape byte itself is in the list, so
    /// 0x10 is sent as 0x10 0x30.
    /// </summary>
    readonly byte[] ReservedBytes = new byte[] { 0x01, 0x02, 0x03, 0x04, 0x06, 0x0A, 0x0C, 0x0D, 0x0E, 0x10, 0x11, 0x13, 0x15, 0x1B };
    const byte EscapeByte = 0x10;
    const byte EscapeShift = 0x20;

    /// <summary>
    /// A 0x10 marks that the next byte is shifted down by 0x20, so 0x10 0x23 yields 0x03. A 0x10 as
    /// the very last byte produces nothing.
    /// </summary>
    byte[] Unescape(byte[] escapedData)
    {
        var unescapedData = new List<byte>();
        bool nextCharacterIsUnescape = false;

        foreach (var b in escapedData)
        {
            if (nextCharacterIsUnescape)
            {
                unescapedData.Add((byte)(b - EscapeShift));
                nextCharacterIsUnescape = false;
            }
            else
            {
                if (b == EscapeByte)
                    nextCharacterIsUnescape = true;
                else
                    unescapedData.Add(b);
            }
        }
        return unescapedData.ToArray();
    }

    /// <summary>
    /// Each reserved byte becomes two bytes, the escape byte and the value plus 0x20, so 0x03 is
    /// sent as 0x10 0x23.
    /// </summary>
    byte[] Escape(byte[] data)
    {
        var escapedData = new List<byte>();

        foreach (var b in data)
        {
            if (ReservedBytes.Contains(b))
            {
                escapedData.Add(EscapeByte);
                escapedData.Add((byte)(b + EscapeShift));
            }
            else
            {
                escapedData.Add(b);
            }
        }
        return escapedData.ToArray();
    }

    public virtual bool ParseASCII(byte[] payload) => true;

    public virtual bool ParseBinary(byte[] payload) => true;

    public virtual void ToStreamASCII(Stream stream) { }

    public virtual void ToStreamBinary(Stream stream) { }

    public byte[] SerializeASCII()
    {
        using (var ms = new MemoryStream())
        {
            ToStreamASCII(ms);
            return ms.ToArray();
        }
    }

    public byte[] SerializeBinary()
    {
        using (var ms = new MemoryStream())
        {
            ToStreamBinary(ms);
            return Escape(ms.ToArray());
        }
    }

    public bool Parse(byte[] payload, bool binaryVariant)
    {
        if (binaryVariant)
            return ParseBinary(Unescape(payload));

        return ParseASCII(payload);
    }

    public byte[] Serialize(bool binaryVariant)
    {
        if (binaryVariant)
            return SerializeBinary();

        return SerializeASCII();
    }
}
