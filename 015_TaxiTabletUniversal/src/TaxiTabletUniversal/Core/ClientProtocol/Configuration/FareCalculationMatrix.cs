/*
 * Decodes fare matrices from a big-endian binary payload, then looks up a matrix by fleet and type
 * and a row by distance. FareCalculationMatrices reads a count followed by size-prefixed matrices.
 * Each matrix reads its header and then a count of size-prefixed rows, and each row reads its
 * bounds and price. After every sub-record the reader jumps to the end given by its size prefix,
 * so any field a parser does not read is skipped.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    public class FareCalculationMatrixRow : ByteConverter
    {
        public decimal MinimumValue => _MinValue;

        public decimal MaxiumumValue => _MaxValue;

        /// <summary>
        /// Stored as cents and converted with the current culture on every read.
        /// </summary>
        public decimal Price => Money.DecimalFromCents(_priceCents, AppState.CurrentCulture);

        private int _MinValue;
        private int _MaxValue;
        private int _priceCents;

        public FareCalculationMatrixRow() : base()
        { }

        /// <summary>
        /// The caller moves byteIndex to the record end given by the size prefix after this
        /// returns.
        /// </summary>
        public void Parse(byte[] data, ref int byteIndex, int size)
        {
            ReadBigEndian(data, ref byteIndex, out _MinValue);
            ReadBigEndian(data, ref byteIndex, out _MaxValue);
            Read16BitBigEndianMoreFlag(data, ref byteIndex, out _priceCents);
        }
    }


    public class FareCalculationMatrix : ByteConverter
    {
        public enum CalculationType
        {
            Distance = 0,
            Area = 1
        }

        public uint             ID { get; private set; }
        public ushort           FleetSequence { get; private set; }
        public uint             Type { get; private set; }
        public string           Name { get;private set; }
        public CalculationType  CalculationMethod { get; private set; }
        public List<FareCalculationMatrixRow> Rows { get; private set; } = new List<FareCalculationMatrixRow>();

        /// <summary>
        /// Converts metres to kilometres and returns the first row whose range contains the value,
        /// with the lower bound inclusive and the upper bound exclusive. For example, 2000 m is 2
        /// km, which misses a 0-to-2 row and matches a 2-to-5 row.
        /// </summary>
        public bool TryGetMatrixRow(decimal distanceMeters, [NotNullWhen(true)] out FareCalculationMatrixRow matrixRow)
        {
            var distanceKm = distanceMeters / 1000;
            matrixRow = Rows.FirstOrDefault(x => distanceKm >= x.MinimumValue && distanceKm < x.MaxiumumValue);

            return matrixRow != null;
        }

        public FareCalculationMatrix() : base()
        { }

        public void Parse(byte[] data, ref int byteIndex, int size)
        {
            ReadBigEndian(data, ref byteIndex, out uint id);
            ID = id;
            ReadBigEndian(data, ref byteIndex, out ushort fleePreference);
            FleetSequence = fleePreference;
            ReadBigEndian(data, ref byteIndex, out uint schemeType);
            Type = schemeType;
            NullTerminatedText schemeName = new NullTerminatedText();
            schemeName.Parse(data, ref byteIndex);
            Name = schemeName.Text;            
            ReadBigEndian(data, ref byteIndex, out byte calcMethod);
            // The byte is cast without a range check, so values other than 0 and 1 give unnamed
            // CalculationType values.
            CalculationMethod = (CalculationType)calcMethod;

            Rows = new List<FareCalculationMatrixRow>();
            ReadBigEndianMoreFlag(data, ref byteIndex, out int numRows);
            for (int rowIndex = 0; rowIndex < numRows; rowIndex++)
            {
                ReadBigEndianMoreFlag(data, ref byteIndex, out int sizeSubMessage);
                // Start of the row, remembered so the loop can jump past the whole row even if
                // Parse reads fewer bytes.
                int endByteIndexOverride = byteIndex;

                FareCalculationMatrixRow rule = new FareCalculationMatrixRow();
                rule.Parse(data, ref byteIndex, sizeSubMessage);
                
                Rows.Add(rule);

                byteIndex = endByteIndexOverride + sizeSubMessage;
            }
        }
    }

    public class FareCalculationMatrices : Payload.BasePacket, IConfigPacket
    {
        public List<FareCalculationMatrix> Matrices { get; private set; } = new List<FareCalculationMatrix>();

        public FareCalculationMatrices() : base()
        { }

        public FareCalculationMatrices(byte[] data) : base()
        {
            Parse(data);
        }

        public bool TryGetMatrix(ushort fleetSeq, uint matrixType, [NotNullWhen(true)] out FareCalculationMatrix? result)
        {
            // Returns the first matrix whose type and fleet sequence both match; otherwise result
            // is null and the method returns false.
            result = Matrices.FirstOrDefault(x => x.Type == matrixType && x.FleetSequence == fleetSeq);

            return result != null;
        }

        public void Parse(byte[] data)
        {
            // The list is replaced on each call, so nothing from an earlier parse remains.
            Matrices = new List<FareCalculationMatrix>();
            int byteIndex = 0;
            ReadBigEndianMoreFlag(data, ref byteIndex, out int totalMatrices);
            for (int matrixIndex = 0; matrixIndex < totalMatrices; matrixIndex++)
            {
                ReadBigEndianMoreFlag(data, ref byteIndex, out int sizeSubMessage);
                int endByteIndexOverride = byteIndex;

                FareCalculationMatrix matrix = new FareCalculationMatrix();
                matrix.Parse(data, ref byteIndex, sizeSubMessage);
                Matrices.Add(matrix);

                byteIndex = endByteIndexOverride + sizeSubMessage;
            }
        }
    }
}
