/*
 * Carries the "08." health-statistics exchange. The request sends one digit that chooses between
 * retrieving the stats, resetting then retrieving them, or limiting them to battery life. The
 * response is an open-ended list of string fields, kept in order in Fields, and ToString joins
 * them for display.
 */
using System.Collections.Generic;
using System.Text;
using System.Dynamic;
using TaxiTabletUniversal;

namespace Sybeno.RBA.SDK.Message
{
    public class x08_HealthStat
    {
        [RBAMessage("08.")]
        public class Request : BaseMessage, IRBARequest
        {
            public enum RequestTypeEnum
            {
                RetrieveHealthStats = 0,
                ResetThenRetrieveHealthStats = 1,
                BatteryLifeHealthStats = 2
            }

            private RequestTypeEnum _requestType;
            public RequestTypeEnum RequestType
            {
                get
                {
                    return _requestType;
                }
                set
                {
                    _requestType = value;
                }
            }

            protected override void ReadFrom(RBAByteReader reader)
            {
                RequestType = (RequestTypeEnum)reader.ReadDecimalFixed(1);
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
                // The request type is a single-digit field, so ResetThenRetrieveHealthStats is
                // sent as 1.
                writer.Write((decimal)RequestType, 1);
            }
        }

        [RBAMessage("08.")]
        public class Response : BaseMessage, IRBAResponse
        {
            private List<string> _fields = new List<string>();
            public List<string> Fields
            {
                get
                {
                    return _fields;
                }
                set
                {
                    _fields = value;
                }
            }

            protected override void ReadFrom(RBAByteReader reader)
            {
                // Collects every remaining field, so the number of statistics depends on what the
                // device returns.
                while (reader.More)
                    _fields.Add(reader.ReadStringField());
            }

            protected override void WriteTo(RBAByteWriter writer)
            {
                // Each field is followed by its own separator, including the last one.
                foreach (string field in _fields)
                {
                    writer.Write(field);
                    writer.WriteFieldSeperator();
                }
            }

            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                foreach (string s in _fields)
                {
                    // Every field gets a trailing ", ", so fields "A" and "B" produce "A, B, ".
                    sb.AppendFormat("{0}, ", s);
                }
                return sb.ToString();
            }
        }
    }
}
