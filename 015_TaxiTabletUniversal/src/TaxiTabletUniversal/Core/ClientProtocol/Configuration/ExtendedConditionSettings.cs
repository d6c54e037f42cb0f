/*
 * Holds the extended job-condition definitions, decoded from a UTF-8 JSON array, and lets callers
 * look one up by ID.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    public class ExtendedCondition
    {
        public uint ConditionID { get; set; }
        public string Description { get; set; } = "";
        public string Alias { get; set;} = "";
        public bool IsSuppressInCoverJob { get; set; }
        public bool IsUseForPlotResponse { get; set; }
        
        public ExtendedCondition()
        {            
        }
    }

    public class ExtendedConditionSettings : IConfigPacket
    {
        private ExtendedCondition[] ExtendedConditions = System.Array.Empty<ExtendedCondition>();

        public ExtendedConditionSettings()
        {
        }

        public ExtendedConditionSettings(byte[] data)
        {
            Parse(data);
        }

        public bool TryGetValue(uint conditionId, [NotNullWhen(true)] out ExtendedCondition? extendedCondition)
        {
            // Linear search; with duplicate IDs, the first entry wins.
            extendedCondition = ExtendedConditions.FirstOrDefault(x => x.ConditionID == conditionId);

            return extendedCondition != null;
        }       

        public void Parse(byte[] bytes)
        {
            // When the JSON fails to deserialize or yields null, the previous array is kept, so a
            // bad payload does not empty the list.
            if (JsonSerializer.TryDeserialize<ExtendedCondition[]>(Encoding.UTF8.GetString(bytes), out ExtendedCondition[]? extendedConditions, out _, null) && extendedConditions != null)
            {
                ExtendedConditions = extendedConditions;
            }
        }        
    }
}
