/*
 * Declares an assembly-internal exception type with the usual constructors, so failures can be
 * caught separately from other exceptions while keeping an optional message and inner cause.
 */
using System;

namespace TaxiTabletUniversal.Plugins.Droid
{
    [Serializable]
    internal class TargetInvokationException : Exception
    {
        public TargetInvokationException()
        {
        }

        public TargetInvokationException(string message) : base(message)
        {
        }

        public TargetInvokationException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Rebuilds the exception from serialized data, which the Serializable attribute relies on;
        /// the base class restores the message and inner exception.
        /// </summary>
        protected TargetInvokationException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
