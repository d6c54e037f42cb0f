/*
 * Describes a phone call's state tied to one leg of a job. Value equality compares every field,
 * including Name and Address by ordinal string comparison.
 */
using System;

namespace TaxiTabletUniversal.Plugins
{
    public enum CallState { Started, Finished, Engaged }

    public struct CallJobDetails : IEquatable<CallJobDetails>
    {
        public CallState CallState;
        public ushort JobIndex;
        public ulong JobNumber;
        public byte JobLegIndex;
        public string? Name;
        public string? Address;
        /// <summary>
        /// A JobNumber of 0 marks a call with no job attached.
        /// </summary>
        public bool IsValidJob => JobNumber != 0;

        public bool Equals(CallJobDetails other)
        {
            return CallState == other.CallState &&
                JobIndex == other.JobIndex &&
                JobNumber == other.JobNumber &&
                JobLegIndex == other.JobLegIndex &&
                Name == other.Name &&
                Address == other.Address;
        }
    }
}
