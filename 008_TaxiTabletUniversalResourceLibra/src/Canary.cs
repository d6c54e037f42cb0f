/*
 * Declares an empty public class tagged with a locally defined, empty attribute.
 */
using System;

namespace TaxiTabletUniversal.ResourceLibrary
{
    [Preserve]
    public class Canary
    {
        public Canary() { }
    }

    sealed class Preserve : System.Attribute
    {
        public Preserve() { }
    }
}
