/*
 * Encodes and decodes named template default values in a compact binary form. Each entry is one
 * header byte holding a ValueType code in its upper five bits and the name length in its lower
 * three bits. The UTF-8 name follows, then a value whose layout depends on the type. Parse reads
 * one entry at a caller-supplied index and advances that index past everything it consumed, so
 * entries can be read back to back from one buffer. ToStream picks the type from the runtime type
 * of Value and writes the same layout. POCField is a separate holder pairing a field ID with a
 * decimal value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace TaxiTabletUniversal.Core.ClientProtocol.Payload
{

    /// <summary>
    /// Plain pair of a field ID and a decimal value; the parameterless constructor leaves the ID
    /// empty and the value 0.
    /// </summary>
    public class POCField// used to return what the user has selected
    {
        private string _fieldID = "";
        public string FieldID
        {
            get
            {
                return _fieldID;
            }
            set
            {
                _fieldID = value;
            }
        }

        private decimal _fieldValue = 0;
        public decimal FieldValue
        {
            get
            {
                return _fieldValue;
            }
            set
            {
                _fieldValue = value;
            }
        }
        public POCField(string fieldID, decimal fieldValue)
        {
            this._fieldID = fieldID;
            this._fieldValue = fieldValue;
        }
        public POCField()
        {
        }
    }
    public class POCTemplateDefault
    {
        /// <summary>
        /// The numeric order is part of the wire format: Parse casts the header's upper five bits
        /// straight to this enum, so Null is 0 and String is 8, and reordering the members would
        /// change what every code means.
        /// </summary>
        public enum ValueType { Null, Integer8, Integer16, Integer32, DecimalF, DecimalFE, DecimalFFE, DecimalFFFE, String };
        private object _value = null;
        private String _name = "";

        internal POCTemplateDefault()
        {
        }
        public POCTemplateDefault(String name, object value)
        {
            this._name = name;
            this._value = value;
        }

        public String Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public object Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        public override string ToString()
        {
            return String.Format("Name: {0}, Value: {1}", this.Name, this.Value);
        }

        /// <summary>
        /// Reads one entry starting at byteIndex and leaves byteIndex on the first byte after it.
        /// Example: a header byte 0x2B (binary 00101 011) gives a name length of 3 and type 5,
        /// DecimalFE, so three name bytes and then eight value bytes are consumed. A type code
        /// outside the enum matches no case, so _value keeps what it held and only the header and
        /// name are consumed.
        /// </summary>
        public void Parse(byte[] data, ref int byteIndex)
        {
            byte b = data[byteIndex++];
            int nameLen = b & 7;
            _name = System.Text.Encoding.UTF8.GetString(data, byteIndex, nameLen); byteIndex = byteIndex + nameLen;
            ValueType type = (ValueType)(b >> 3);

            switch (type)
            {
                case ValueType.Null:
                    _value = null;
                    break;
                case ValueType.Integer8:
                    _value = data[byteIndex++];
                    break;
                case ValueType.Integer16:
                    // Multi-byte integers are read in the host byte order that BitConverter uses,
                    // the same order ToStream writes them in.
                    _value = BitConverter.ToInt16(data, byteIndex); byteIndex = byteIndex + 2;
                    break;
                case ValueType.Integer32:
                    _value = BitConverter.ToInt32(data, byteIndex); byteIndex = byteIndex + 4;

                    break;
                // The decimal cases rebuild the four ints that Decimal.GetBits produces: the low,
                // middle and high 32 bits of the magnitude, then the word holding sign and scale.
                // Any part not present in the data stays 0, so DecimalF always yields a
                // non-negative whole number with scale 0.
                case ValueType.DecimalF:// Whole decimal no exponent. Range: -FFFFFFFF to +FFFFFFFF
                    {
                        int[] parts = new int[4];
                        parts[0] = BitConverter.ToInt32(data, byteIndex); byteIndex = byteIndex + 4;

                        _value = new Decimal(parts);
                    }
                    break;
                case ValueType.DecimalFE:// Whole decimal with exponent. Range: -FFFFFFFF to +FFFFFFFF
                    {
                        int[] parts = new int[4];
                        parts[0] = BitConverter.ToInt32(data, byteIndex); byteIndex = byteIndex + 4;
                        parts[3] = BitConverter.ToInt32(data, byteIndex); byteIndex = byteIndex + 4;

                        _value = new Decimal(parts);
                    }
                    break;
                case ValueType.DecimalFFE:// 96 bit decimal with exponent. Range: -FFFFFFFFFFFFFFFFFFFFFFFF to +FFFFFFFFFFFFFFFFFFFFFFFF
                    {
                        int[] parts = new int[4];
                        parts[0] = BitConverter.ToInt32(data, byteIndex); byteIndex = byteIndex + 4;
                        parts[1] = BitConverter.ToInt32(data, byteIndex); byteIndex = byteIndex + 4;
                        parts[3] = BitConverter.ToInt32(data, byteIndex); byteIndex = byteIndex + 4;

                        _value = new Decimal(parts);
                    }
                    break;
                case ValueType.DecimalFFFE:// 128 bit decimal with exponent. Range: -FFFFFFFFFFFFFFFFFFFFFFFFFFFFFF to +FFFFFFFFFFFFFFFFFFFFFFFFFFFFFF
                    {
                        int[] parts = new int[4];
                        parts[0] = BitConverter.ToInt32(data, byteIndex); byteIndex = byteIndex + 4;
                        parts[1] = BitConverter.ToInt32(data, byteIndex); byteIndex = byteIndex + 4;
                        parts[2] = BitConverter.ToInt32(data, byteIndex); byteIndex = byteIndex + 4;
                        parts[3] = BitConverter.ToInt32(data, byteIndex); byteIndex = byteIndex + 4;

                        _value = new Decimal(parts);
                    }
                    break;
                // A string's length is set by its terminator, so NullTerminatedText advances
                // byteIndex itself.
                case ValueType.String:
                    NullTerminatedText val = new NullTerminatedText();
                    val.Parse(data, ref byteIndex);
                    _value = val.Text;
                    break;
            }

        }

        /// <summary>
        /// The header and name go straight to the stream, while the value bytes are collected in
        /// fieldBytes and written last. The header therefore always precedes the value, even where
        /// a branch fills fieldBytes before calling writeNameAndType. With a null Name nothing is
        /// written.
        /// </summary>
        public void ToStream(Stream stream)
        {
            void writeNameAndType(ValueType valueType, string name)
            {
                byte b = (byte)((byte)valueType << 3 | name.Length & 7); // upper 5 bits for Type, lower 3 bits for name length (7 chars max)
                stream.WriteByte(b);
                byte[] bytes = Encoding.UTF8.GetBytes(_name);
                stream.Write(bytes, 0, bytes.Length);
            }
            if (_name != null)
            {
                List<byte> fieldBytes = new List<byte>();

                if (_value == null)
                {
                    writeNameAndType(ValueType.Null, _name);
                }
                else if (_value is byte)
                {
                    writeNameAndType(ValueType.Integer8, _name);
                    fieldBytes.Add((byte)(_value ?? 0));
                }
                else if (_value is Int16)
                {
                    writeNameAndType(ValueType.Integer16, _name);
                    fieldBytes.AddRange(BitConverter.GetBytes((Int16)(_value ?? 0)));
                }
                else if (_value is Int32)
                {
                    writeNameAndType(ValueType.Integer32, _name);
                    fieldBytes.AddRange(BitConverter.GetBytes((Int32)(_value ?? 0)));
                }
                else if (_value is Decimal)
                {

                    // GetBits returns the low, middle and high magnitude words plus a flags word
                    // holding sign and scale, and the smallest layout whose left-out words are all
                    // zero is chosen. Example: 5m gives {5,0,0,0} and is sent as DecimalF with 4
                    // value bytes. 1.5m gives {15,0,0,0x00010000}, scale 1, so it needs DecimalFE
                    // with 8 value bytes.
                    int[] decimalBits = Decimal.GetBits((decimal)_value);

                    if (decimalBits[1] == 0 && decimalBits[2] == 0 && decimalBits[3] == 0)
                    {
                        writeNameAndType(ValueType.DecimalF, _name);
                        fieldBytes.AddRange(BitConverter.GetBytes(decimalBits[0]));
                    }
                    else if (decimalBits[1] == 0 && decimalBits[2] == 0)
                    {
                        writeNameAndType(ValueType.DecimalFE, _name);
                        fieldBytes.AddRange(BitConverter.GetBytes(decimalBits[0]));
                        fieldBytes.AddRange(BitConverter.GetBytes(decimalBits[3]));
                    }
                    else if (decimalBits[2] == 0)
                    {
                        fieldBytes.AddRange(BitConverter.GetBytes(decimalBits[0]));
                        fieldBytes.AddRange(BitConverter.GetBytes(decimalBits[1]));
                        fieldBytes.AddRange(BitConverter.GetBytes(decimalBits[3]));
                        writeNameAndType(ValueType.DecimalFFE, _name);
                    }
                    else
                    {
                        fieldBytes.AddRange(BitConverter.GetBytes(decimalBits[0]));
                        fieldBytes.AddRange(BitConverter.GetBytes(decimalBits[1]));
                        fieldBytes.AddRange(BitConverter.GetBytes(decimalBits[2]));
                        fieldBytes.AddRange(BitConverter.GetBytes(decimalBits[3]));
                        writeNameAndType(ValueType.DecimalFFFE, _name);
                    }
                }
                else if (_value is String)
                {
                    writeNameAndType(ValueType.String, _name);
                    NullTerminatedText text = new NullTerminatedText((string)_value);
                    fieldBytes.AddRange(text.ToByte());
                }
                else
                {
                    // Any other runtime type, such as long or double, throws before anything is
                    // written to the stream.
                    throw new InvalidOperationException(String.Format("POCDefault Type not supported {0}", _value.GetType()));
                }

                stream.Write(fieldBytes.ToArray(), 0, fieldBytes.Count);
            }
        }
    }
}
