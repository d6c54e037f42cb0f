/*
 * Holds card surcharge rules loaded from a JSON array and computes the surcharge for a card
 * number. Parse replaces the whole list, and falls back to an empty list when the JSON is null or
 * fails to deserialise. FindCardSurcharge matches the card's first six digits against each
 * record's set of prefix values.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Runtime.Serialization;
using System.Text;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    [DataContract]
    public class SurchargeRecord
    {
        [DataMember]
        public SurchargeType Type { get; set; }
        /// <summary>
        /// This default applies when the JSON omits Charge.
        /// </summary>
        [DataMember]
        public decimal Charge { get; set; } = 0.0257M;
        [DataMember]
        public HashSet<Int32> Binrange = new HashSet<int>();
    }

    public class CardSurchargeList : IConfigPacket
    {
        public List<SurchargeRecord> SurchargeRecords { get; set; } = new List<SurchargeRecord>();

        public CardSurchargeList() { }

        public CardSurchargeList(byte[] data)
        {
            Parse(data);
        }

        internal string Save(string filename)
        {
            string error = "";

            try
            {
                var json = JsonConvert.SerializeObject(SurchargeRecords);
                File.WriteAllText(filename, json);
            }
            catch (Exception)
            {
            }

            return error;
        }

        public void Parse(byte[] buffer)
        {
            SurchargeRecords.Clear();
            try
            {
                // Encoding.Default decodes the buffer; on .NET Core and later that is UTF-8.
                var json = Encoding.Default.GetString(buffer);
                SurchargeRecords = JsonConvert.DeserializeObject(json, typeof(List<SurchargeRecord>)) as List<SurchargeRecord> ?? new List<SurchargeRecord>();
            }
            catch (Exception e)
            {
                Logger.LogException("CardSurcharge", "Error deserialising CardSurcharge Module from json", e);
                SurchargeRecords = new List<SurchargeRecord>();
            }
        }

        /// <summary>
        /// The first record whose set contains the six-digit prefix wins. A percentage record
        /// multiplies the amount by Charge, while any other type returns Charge as a flat fee.
        /// Example: prefix 123456 in a percentage record with Charge 0.0257 on an amount of 100.00
        /// gives 2.57. A null or short number, a non-numeric prefix or no matching record gives
        /// zero.
        /// </summary>
        public decimal FindCardSurcharge(string cardNumber, decimal inAmount)
        {
            if (cardNumber != null && cardNumber.Length >= 6 && Int32.TryParse(cardNumber.Substring(0, 6), out int bin))
            {
                foreach (SurchargeRecord sr in SurchargeRecords)
                {
                    if (sr.Binrange.Contains(bin))
                    {
                        if (sr.Type == SurchargeType.percentage)
                        {
                            return inAmount * sr.Charge;
                        }
                        else
                        {
                            return sr.Charge;
                        }
                    }
                }
            }

            return decimal.Zero;
        }
    }
}
