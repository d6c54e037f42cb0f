/*
 * Holds a serializable named payment option, and compares payment options by name without regard
 * to case, so hash-based collections treat "Cash" and "cash" as the same option.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TaxiTabletUniversal.Core.Entities
{
    [DataContract]
    public class PaymentMethod
    {
        [DataMember]
        public string Name { get; set; }

        public PaymentMethod( string name )
        {
            Name = name;
        }
    }

    internal class PaymentMethodEqualityComparer : IEqualityComparer<PaymentMethod>
    {
        public bool Equals( PaymentMethod p1, PaymentMethod p2 )
        {
            // Two null options count as equal and a single null never matches. Otherwise the
            // lowercased names are compared, and two null names also compare equal.
            if ( p2 == null && p1 == null )
                return true;
            else if ( p1 == null || p2 == null )
                return false;
            else
                return ( string.Compare( p1.Name?.ToLower(), p2.Name?.ToLower() ) == 0 );
        }

        // If Equals() returns true for a pair of objects
        // then GetHashCode() must return the same value for these objects.
        public int GetHashCode( PaymentMethod pm)
        {
            // A null option and an option with a null name share one fixed hash, matching how
            // Equals pairs them.
            if ( pm == null || pm.Name == null )
                return int.MinValue;
            else
                return pm.Name.ToLower().GetHashCode();
        }
    }
}
