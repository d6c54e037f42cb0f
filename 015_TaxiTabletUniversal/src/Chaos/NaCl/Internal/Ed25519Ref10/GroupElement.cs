/*
 * Plain structs grouping FieldElement coordinates into four point layouts: X, Y, Z with or without
 * T, and a cached form of YplusX, YminusX, Z and T2d. Being structs, assignment copies every
 * field.
 */
using System.Runtime.CompilerServices;

namespace Chaos.NaCl.Internal.Ed25519Ref10
{
    internal struct GroupElementP1P1
    {
        public FieldElement X;
        public FieldElement Y;
        public FieldElement Z;
        public FieldElement T;
    }

    internal struct GroupElementP2
    {
        public FieldElement X;
        public FieldElement Y;
        public FieldElement Z;
    }

    internal struct GroupElementP3
    {
        public FieldElement X;
        public FieldElement Y;
        public FieldElement Z;
        public FieldElement T;
    }

    internal struct GroupElementCached
    {
        public FieldElement YplusX;
        public FieldElement YminusX;
        public FieldElement Z;
        public FieldElement T2d;
    }
}
