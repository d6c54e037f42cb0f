/*
 * Holds a street address (number, name, type, suburb), converts it to and from a compact binary
 * form, and builds display strings from it. The first byte is a FieldsPresent bitmask: bits 0–2
 * choose how the street number is stored, and bits 3–5 mark which text fields follow. Text fields
 * are written and read through an ITextCompressionProvider in the fixed order number, name, type,
 * suburb, with the city ID passed along for each one. Decompress also derives the hidden-number
 * state from the same bits. The ToString variants can mask the street number with "XX" before
 * handing the parts to Language for formatting.
 */
using System;
using System.IO;
using TaxiTabletUniversal.Core.Regionalization;

namespace TaxiTabletUniversal.Core.ClientProtocol.Compression
{
    public class CompressedAddress
    {
        /// <summary>
        /// Bits 0–2 hold one of several values rather than independent flags: 0 no number, 1 one
        /// byte, 2 two bytes, 3 text item, 4 hidden with no payload, 5 hidden odd and 6 hidden
        /// even, the last two with a one-byte prefix.
        /// </summary>
        [Flags]
        public enum FieldsPresent : byte
        {
            OneByteStreetNumber = 1 << 0,
            TwoByteStreetNumber = 1 << 1,
            ComplexStreetNumber = 1 << 0 | 1 << 1,
            HiddenComplexStreetNumber = 1 << 2,
            HiddenOddStreetNumber = 1 << 2 | 1 << 0,
            HiddenEvenStreetNumber = 1 << 2 | 1 << 1,

            /// <summary>
            /// The mask works out to 7, so masked values are compared with == rather than tested
            /// bit by bit, because value 3 contains the bits of both 1 and 2.
            /// </summary>
            StreetNumberMask = OneByteStreetNumber | TwoByteStreetNumber | ComplexStreetNumber | HiddenComplexStreetNumber,

            StreetNamePresent = 1 << 3,
            StreetTypePresent = 1 << 4,
            SuburbPresent = 1 << 5,
        };

        /// <summary>
        /// Used only by the Decompress overload that builds its own
        /// StandardTextCompressionProvider.
        /// </summary>
        private CompressedTextRepository compressedTextRepository;

        public CompressedAddress()
        {
            // A fresh repository has no entries, so any dictionary code decoded through it comes
            // back as an empty string.
            this.compressedTextRepository = new CompressedTextRepository();
        }
        public CompressedAddress(CompressedTextRepository compressedTextRepository)
        {
            this.compressedTextRepository = compressedTextRepository;
        }

        protected string _streetNumber = string.Empty;
        protected string _streetName = string.Empty;
        protected string _streetType = string.Empty;
        protected string _suburb = string.Empty;
        protected CompressedAddress.FieldsPresent _fieldsPresent = (CompressedAddress.FieldsPresent)0;
        /// <summary>
        /// The starting value of 1 is positive, so CompressedText's repository lookup is attempted
        /// for this address.
        /// </summary>
        protected int _cityID = 1;
        protected HiddenStreetNumberState _hiddenStreetNumberState = HiddenStreetNumberState.Unknown;

        public int CityID
        {
            get => _cityID;
            set => _cityID = value;
        }

        public HiddenStreetNumberState StreetNumberState => _hiddenStreetNumberState;

        /// <summary>
        /// A null field reads as empty, so callers and the formatting methods never see null.
        /// </summary>
        public string StreetNumber => _streetNumber ?? string.Empty;

        public string StreetName => _streetName ?? string.Empty;

        public string StreetType => _streetType ?? string.Empty;

        public string Suburb => _suburb ?? string.Empty;

        /// <summary>
        /// Uses whatever CityID is currently stored, unlike the overload that takes a city.
        /// </summary>
        public byte[] Compress(ITextCompressionProvider compressionProvider)
        {
            using (var stream = new MemoryStream())
            {
                this.Compress(compressionProvider, stream);
                return stream.ToArray();
            }
        }

        public void Compress(ITextCompressionProvider compressionProvider, int cityID, Stream stream)
        {
            // The given city replaces the stored one and remains in place after the call.
            _cityID = cityID;
            this.Compress(compressionProvider, stream);
        }

        private void Compress(ITextCompressionProvider compressionProvider, Stream stream)
        {
            // The header goes first, and Decompress reads items in this same order, so any
            // reordering here has to be mirrored there.
            stream.WriteByte((byte)_fieldsPresent);

            switch (_fieldsPresent & CompressedAddress.FieldsPresent.StreetNumberMask)
            {
                // byte.Parse throws on non-digit text or values above 255, so the flag bits must
                // agree with the stored number.
                case CompressedAddress.FieldsPresent.OneByteStreetNumber:
                    byte oneByteStreetNumber = byte.Parse(_streetNumber);
                    stream.WriteByte(oneByteStreetNumber);
                    break;
                case CompressedAddress.FieldsPresent.TwoByteStreetNumber:
                    // The number is written big-endian: 1234 becomes 0x04 then 0xD2.
                    ushort twoByteStreetNumber = ushort.Parse(_streetNumber);
                    stream.WriteByte((byte)(twoByteStreetNumber >> 8));
                    stream.WriteByte((byte)twoByteStreetNumber);
                    break;
                case CompressedAddress.FieldsPresent.HiddenOddStreetNumber:
                case CompressedAddress.FieldsPresent.HiddenEvenStreetNumber:
                    // Only the prefix before the mask is kept: "12XX" becomes byte 12, and a bare
                    // "XX" becomes 0.
                    string streetNumberWithoutXX = _streetNumber.Replace("XX", "");
                    byte streetNumberPrefix = 0;
                    if (streetNumberWithoutXX.Length > 0)
                    {
                        streetNumberPrefix = byte.Parse(streetNumberWithoutXX);
                    }

                    stream.WriteByte(streetNumberPrefix);
                    break;
                // Any number that is not purely numeric is sent as a single provider item, which
                // can be a dictionary code or raw text.
                case CompressedAddress.FieldsPresent.ComplexStreetNumber:
                    compressionProvider.CompressOne(_cityID, _streetNumber, stream);
                    break;
            }

            // Each optional field is one provider item and is written only when its bit is set.
            if ((_fieldsPresent & CompressedAddress.FieldsPresent.StreetNamePresent) != 0)
            {
                compressionProvider.CompressOne(_cityID, _streetName, stream);
            }

            if ((_fieldsPresent & CompressedAddress.FieldsPresent.StreetTypePresent) != 0)
            {
                compressionProvider.CompressOne(_cityID, _streetType, stream);
            }

            if ((_fieldsPresent & CompressedAddress.FieldsPresent.SuburbPresent) != 0)
            {
                compressionProvider.CompressOne(_cityID, _suburb, stream);
            }
        }

        public void Decompress(byte[] data, ref int byteIndex)
        {
            Decompress(new StandardTextCompressionProvider(this.compressedTextRepository), data, ref byteIndex);
        }
        
        public void Decompress(ITextCompressionProvider compressionProvider, byte[] data, ref int byteIndex)
        {
            // Every short-buffer case throws a plain Exception; on success byteIndex ends just
            // past the last byte consumed.
            if (byteIndex + 1 > data.Length)
            {
                throw new Exception();
            }
            _fieldsPresent = (CompressedAddress.FieldsPresent)data[byteIndex++];

            // The hidden state is taken from the same three number bits that the switch below
            // decodes, so both always agree.
            if ((_fieldsPresent & CompressedAddress.FieldsPresent.StreetNumberMask) == CompressedAddress.FieldsPresent.HiddenComplexStreetNumber)
            {
                _hiddenStreetNumberState = HiddenStreetNumberState.HiddenComplex;
            }
            else if ((_fieldsPresent & CompressedAddress.FieldsPresent.StreetNumberMask) == CompressedAddress.FieldsPresent.HiddenOddStreetNumber)
            {
                _hiddenStreetNumberState = HiddenStreetNumberState.HiddenOdd;
            }
            else if ((_fieldsPresent & CompressedAddress.FieldsPresent.StreetNumberMask) == CompressedAddress.FieldsPresent.HiddenEvenStreetNumber)
            {
                _hiddenStreetNumberState = HiddenStreetNumberState.HiddenEven;
            }
            else
            {
                _hiddenStreetNumberState = HiddenStreetNumberState.Unknown;
            }

            switch (_fieldsPresent & CompressedAddress.FieldsPresent.StreetNumberMask)
            {
                case CompressedAddress.FieldsPresent.OneByteStreetNumber:
                    if (byteIndex + 1 > data.Length)
                    {
                        throw new Exception();
                    }
                    byte oneByteStreetNumber = data[byteIndex++];
                    _streetNumber = oneByteStreetNumber.ToString();
                    break;
                case CompressedAddress.FieldsPresent.TwoByteStreetNumber:
                    if (byteIndex + 2 > data.Length)
                    {
                        throw new Exception();
                    }
                    // Reads the high byte first to match Compress, so 0x04 0xD2 gives "1234".
                    ushort twoByteStreetnumber = (ushort)((data[byteIndex++] << 8) | data[byteIndex++]);
                    _streetNumber = twoByteStreetnumber.ToString();
                    break;
                // No payload follows; only the mask "XX" is known.
                case CompressedAddress.FieldsPresent.HiddenComplexStreetNumber:
                    _streetNumber = "XX";
                    break;
                case CompressedAddress.FieldsPresent.HiddenOddStreetNumber:
                case CompressedAddress.FieldsPresent.HiddenEvenStreetNumber:
                    if (byteIndex + 1 > data.Length)
                    {
                        throw new Exception();
                    }
                    byte hiddenStreetNumberPrefix = data[byteIndex++];
                    // A prefix of 0 stands for no visible digits, which is why Compress turns a
                    // bare "XX" into 0: byte 12 gives "12XX" and byte 0 gives "XX".
                    if (hiddenStreetNumberPrefix > 0)
                    {
                        _streetNumber = hiddenStreetNumberPrefix.ToString() + "XX";
                    }
                    else
                    {
                        _streetNumber = "XX";
                    }
                    break;
                case CompressedAddress.FieldsPresent.ComplexStreetNumber:
                    _streetNumber = compressionProvider.DecompressOne(_cityID, data, ref byteIndex);
                    break;
            }

            // Only fields whose bits are set are assigned; the others keep whatever values the
            // instance already held.
            if ((_fieldsPresent & CompressedAddress.FieldsPresent.StreetNamePresent) != 0)
            {
                _streetName = compressionProvider.DecompressOne(_cityID, data, ref byteIndex);
            }

            if ((_fieldsPresent & CompressedAddress.FieldsPresent.StreetTypePresent) != 0)
            {
                _streetType = compressionProvider.DecompressOne(_cityID, data, ref byteIndex);
            }

            if ((_fieldsPresent & CompressedAddress.FieldsPresent.SuburbPresent) != 0)
            {
                _suburb = compressionProvider.DecompressOne(_cityID, data, ref byteIndex);
            }
        }

        /// <summary>
        /// Looks only at the flags byte, so an instance whose fields hold text but whose flags are
        /// zero still reports empty.
        /// </summary>
        public bool IsEmpty => _fieldsPresent == 0;

        public override string ToString()
        {
            return ToString(false);
        }

        /// <summary>
        /// When hiding, only the first space-separated token is used, and its last two characters
        /// become "XX": "1234" gives "12XX", "15" gives "XX", and "15A 2" gives "1XX".
        /// </summary>
        public string ToString(bool hideStreetNumber, bool hideSuburb = false)
        {
            string streetNumberText = StreetNumber.Trim();
            if (hideStreetNumber && streetNumberText.Length > 0)
            {
                string firstStreetNumber = streetNumberText.Split(' ')[0];
                if (firstStreetNumber.Length <= 2)
                {
                    streetNumberText = "XX";
                }
                else
                {
                    streetNumberText = firstStreetNumber.Substring(0, firstStreetNumber.Length - 2) + "XX";
                }
            }
            // Localise address composition
            if (hideSuburb)
            {
                return Language.FormatAddress(streetNumberText, StreetName, StreetType, "");
            }
            return Language.FormatAddress(streetNumberText, StreetName, StreetType, Suburb);
        }

        /// <summary>
        /// The multi-line form always shows the full street number, without masking.
        /// </summary>
        public string ToMultiLineString()
        {
            return Language.FormatMultiLineAddress(StreetNumber.Trim(), StreetName, StreetType, Suburb);
        }

        /// <summary>
        /// Same as ToString, but the suburb is always replaced with an empty string.
        /// </summary>
        public string ToStreetString(bool hideStreetNumber)
        {
            return ToString(hideStreetNumber, hideSuburb: true);
        }
    }
}
