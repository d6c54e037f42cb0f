/*
 * Holds the list of query reasons from configuration, stored as a one-byte count followed by that
 * many QueryReason entries. Parse appends the entries to the list and skips any whose reason
 * number is 14, so those never appear in lookups or in ToStream output.
 */
using System.Diagnostics.CodeAnalysis;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    public class QuerySettings : IConfigPacket
    {
        public List<QueryReason> QueryReasons { get; } = new List<QueryReason>();

        public QuerySettings()
        {
        }

        public QuerySettings(byte[] data)
        {
            Parse(data);
        }

        public bool TryGetQueryReason(int queryId, [NotNullWhen(true)] out QueryReason? queryReason)
        {
            // When reason numbers repeat, the first matching entry wins; null is returned when
            // none matches.
            queryReason = QueryReasons.Where(q => q.VoiceRequestReasonNumber == queryId).FirstOrDefault();

            return queryReason != null;
        }

        public void ToStream(Stream stream)
        {
            // The count is written as one byte, so more than 255 reasons would wrap.
            stream.WriteByte((byte)QueryReasons.Count);
            foreach (var queryReason in QueryReasons)
            {
                queryReason.ToStream(stream);
            }
        }

        public byte[] ToByte()
        {
            using (var memoryStream = new MemoryStream())
            {
                ToStream(memoryStream);
                return memoryStream.ToArray();
            }
        }

        public void Parse(byte[] bytes, ref int byteIndex)
        {
            // The list is not cleared, so parsing twice appends a second copy of the reasons.
            int queryCount = bytes[byteIndex++];
            for (int i = 0; i < queryCount; ++i)
            {
                var query = new QueryReason();
                query.Parse(bytes, ref byteIndex);
                if (query.VoiceRequestReasonNumber != 14)
                {
                    QueryReasons.Add(query);
                }
            }
        }

        public void Parse(byte[] bytes)
        {
            int byteIndex = 0;
            Parse(bytes, ref byteIndex);
        }
    }
}
