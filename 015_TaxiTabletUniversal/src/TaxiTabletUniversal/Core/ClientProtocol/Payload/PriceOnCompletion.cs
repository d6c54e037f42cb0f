/*
 * Holds a price-on-completion selection and converts it to and from bytes: job index, module
 * version, template state text and booking ID. ToStream writes two 16-bit big-endian fields, then
 * the null-terminated template state, then an 8-byte big-endian booking ID. ToByte collects that
 * output into an array, and Parse reads the same order back while advancing a caller's index.
 */
using System;
using System.IO;
using System.Linq;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{
    public class PriceOnCompletion// what the user has selected
    {
        /// <summary>
        /// Int32.MinValue here and -1 for the booking ID are the values before any Parse or
        /// assignment.
        /// </summary>
        private int _jobIndex = Int32.MinValue;
        public int JobIndex
        {
            get
            {
                return _jobIndex;
            }
            set
            {
                _jobIndex = value;
            }
        }

        private long _bookingID = -1;
        public long BookingID
        {
            get
            {
                return _bookingID;
            }
            set
            {
                _bookingID = value;
            }
        }

        private int _moduleVersion = 0;
        public int ModuleVersion
        {
            get
            {
                return _moduleVersion;
            }
            set
            {
                _moduleVersion = value;
            }
        }

        private string _templateState = "";
        public string TemplateState
        {
            get
            {
                return _templateState;
            }
            set
            {
                _templateState = value;
            }
        }

        public PriceOnCompletion()
        {
        }



        /// <summary>
        /// Only the low 16 bits of the job index and module version are written, so Parse returns
        /// them in the range 0 to 65535. For example, the default Int32.MinValue goes out as 00 00
        /// and reads back as 0.
        /// </summary>
        public void ToStream(Stream stream)
        {
            stream.WriteByte((byte)(_jobIndex >> 8));
            stream.WriteByte((byte)(_jobIndex));
            stream.WriteByte((byte)(_moduleVersion >> 8));
            stream.WriteByte((byte)(_moduleVersion));
            NullTerminatedText txt = new NullTerminatedText(TemplateState);
            txt.ToStream(stream);


            // The booking ID is written most significant byte first.
            stream.WriteByte((byte)(_bookingID >> 56));
            stream.WriteByte((byte)(_bookingID >> 48));
            stream.WriteByte((byte)(_bookingID >> 40));
            stream.WriteByte((byte)(_bookingID >> 32));
            stream.WriteByte((byte)(_bookingID >> 24));
            stream.WriteByte((byte)(_bookingID >> 16));
            stream.WriteByte((byte)(_bookingID >> 8));
            stream.WriteByte((byte)(_bookingID));
        }

        public byte[] ToByte()
        {
            using (MemoryStream ms = new MemoryStream())
            {
                ToStream(ms);
                return ms.ToArray();
            }
        }

        public void Parse(byte[] sourceBytes, ref int byteIndex)
        {
            _jobIndex = sourceBytes[byteIndex++] << 8;
            _jobIndex = _jobIndex | sourceBytes[byteIndex++];
            _moduleVersion = sourceBytes[byteIndex++] << 8;
            _moduleVersion = _moduleVersion | sourceBytes[byteIndex++];
            NullTerminatedText val = new NullTerminatedText();
            val.Parse(sourceBytes, ref byteIndex);
            _templateState = val.ToString();

            // The booking ID is optional on read. With fewer than 8 bytes left, byteIndex stays
            // just after the text and _bookingID keeps its current value, which is -1 on a fresh
            // instance.
            if (byteIndex + 8 <= sourceBytes.Length)
            {
                _bookingID = ((long)sourceBytes[byteIndex++] << 56
                    | (long)sourceBytes[byteIndex++] << 48
                    | (long)sourceBytes[byteIndex++] << 40
                    | (long)sourceBytes[byteIndex++] << 32
                    | (long)sourceBytes[byteIndex++] << 24
                    | (long)sourceBytes[byteIndex++] << 16
                    | (long)sourceBytes[byteIndex++] << 8
                    | sourceBytes[byteIndex++]);
            }
        }

        /// <summary>
        /// Convenience overload that parses from offset 0 and discards the end index.
        /// </summary>
        public void Parse(byte[] sourceBytes)
        {
            int byteIndex = 0;
            Parse(sourceBytes, ref byteIndex);
        }

    }
}
