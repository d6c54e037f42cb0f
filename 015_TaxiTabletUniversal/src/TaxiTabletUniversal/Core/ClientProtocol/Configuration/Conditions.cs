/*
 * Represents a set of job conditions as a 64-bit mask plus a list of numeric extended condition
 * ids, and compares two such sets. Descriptions and aliases come from mapping each set bit and
 * each id through the global AppState.ConfigModules condition settings. Bits or ids without a
 * configured entry are skipped.
 */
using System.Collections.Generic;
using System.Collections;
using System;
using System.Linq;

namespace TaxiTabletUniversal.Core.ClientProtocol.Configuration
{
    /// <summary>
    /// A class for managing a set of conditions that are set to true or false. The first 64 conditions are
    /// contained in a single 64-bit value, while the other conditions are managed as a list of uints.
    /// </summary>
    public class Conditions
    {
        public ulong StandardConditions { get; private set; } // 64 flags (8 bytes), flag 0 = "Standard Condition [0]"
        public uint[] ExtendedConditions { get; private set; }

        /// <summary>
        /// The ids joined with commas, so [3, 7] gives "3,7".
        /// </summary>
        public string ExtendedConditionsString => string.Join(',', ExtendedConditions.Select(x => x.ToString()));

        public bool HasAnyConditions => StandardConditions > 0 || ExtendedConditions.Length > 0;

        public Conditions()
        {
            StandardConditions = 0;
            ExtendedConditions = Array.Empty<uint>();
        }

        /// <summary>
        /// Entries may be separated by commas or semicolons. Entries that are not valid uints are
        /// dropped, so "3,x;7" gives [3, 7]. A null string yields no extended conditions.
        /// </summary>
        public Conditions(ulong standardConditions, string? extendedConditions)
        {
            StandardConditions = standardConditions;
            ExtendedConditions = extendedConditions is null ? Array.Empty<uint>() :
                extendedConditions.Split(new char[] { ',', ';' }).
                Select(x => (Parsed: uint.TryParse(x, out var intVal), Value: intVal)).
                Where(x => x.Parsed).
                Select(x => x.Value).ToArray();
        }

        public Conditions(ulong standardConditions, ICollection<uint>? extendedConditions)
        {
            StandardConditions = standardConditions;
            ExtendedConditions = extendedConditions is null ? Array.Empty<uint>() : extendedConditions.ToArray();
        }

        /// <summary>
        /// True when the working set has every required bit and every required extended id.
        /// Example: required bits 0101 ANDed with working bits 0111 give 0101, which equals the
        /// requirement. An empty requirement is always met.
        /// </summary>
        public static bool MeetsConditions(Conditions workingConditions, Conditions requiredConditions)
        {
            return
                (requiredConditions.StandardConditions == (workingConditions.StandardConditions & requiredConditions.StandardConditions)) &&
                requiredConditions.ExtendedConditions.All(x => workingConditions.ExtendedConditions.Contains(x));
        }

        /// <summary>
        /// True when at least one bit or one extended id is shared, so an empty requirement never
        /// matches.
        /// </summary>
        public static bool MeetsAnyConditions(Conditions workingConditions, Conditions requiredConditions)
        {
            return
                ((requiredConditions.StandardConditions & workingConditions.StandardConditions) > 0) ||
                 requiredConditions.ExtendedConditions.Intersect(workingConditions.ExtendedConditions).Any();
        }

        public List<string> GetDescriptions(bool isForCoverJob = false)
        {
            return GetUnifiedConditions(isForCoverJob).Select(x => x.Description).ToList();
        }

        public List<string> GetAliases(bool isForCoverJob = false)
        {
            return GetUnifiedConditions(isForCoverJob).Select(x => x.Alias).ToList();
        }

        /// <summary>
        /// Standard conditions are converted to ExtendedCondition with IsUseForPlotResponse set to
        /// false so both kinds share one list. Union also drops items that are equal under
        /// ExtendedCondition's equality.
        /// </summary>
        private List<ExtendedCondition> GetUnifiedConditions(bool isForCoverJob)
        {
            var unifiedConditions = GetStandardConditions().Select(x => new ExtendedCondition
            {
                Description = x.ConditionDescription,
                Alias = x.ConditionAlias,
                IsSuppressInCoverJob = x.SuppressInCoverJob,
                IsUseForPlotResponse = false
            }).Union(GetExtendedConditions());

            // Filter out conditions that are not for cover jobs.
            if (isForCoverJob)
            {
                unifiedConditions = unifiedConditions.Where(x => !x.IsSuppressInCoverJob);
            }

            return unifiedConditions.ToList();
        }

        private List<StandardCondition> GetStandardConditions()
        {
            // BitConverter returns the bytes in machine byte order. On little-endian hardware,
            // BitArray position i then matches bit i of StandardConditions, so bit 0 maps to
            // condition 0.
            var bitArray = new BitArray(BitConverter.GetBytes(StandardConditions));
            var standardConditions = new List<StandardCondition>();
            for (uint i = 0; i < bitArray.Length; i++)
            {
                var isConditionsSet = bitArray[(int)i];

                if (isConditionsSet && AppState.ConfigModules.StandardConditionSettings.TryGetCondition(i, out StandardCondition? condition))
                {
                    standardConditions.Add(condition);
                }
            }

            return standardConditions;
        }

        private List<ExtendedCondition> GetExtendedConditions()
        {
            // Ids missing from ExtendedConditionSettings are left out without any error.
            return ExtendedConditions.Select(x => (IsSuccess: AppState.ConfigModules.ExtendedConditionSettings.TryGetValue(x, out var word), Condition: word)).Where(x => x.IsSuccess).Select(x => x.Condition).ToList();
        }
    }
}
