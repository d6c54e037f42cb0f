/*
 * Holds one optional reference that callers set and later test, with the out overload returning it
 * already null-checked. As a struct, each copy keeps its own reference.
 */
using System.Diagnostics.CodeAnalysis;

namespace TaxiTabletUniversal.Shared
{
    public struct ConcurrentContainer<T> where T : class
    {
        T? _Data;

        public void SetData(T data)
        {
            _Data = data;
        }

        public bool HasData()
        {
            return _Data != null;
        }

        public bool HasData([NotNullWhen(true)] out T? data)
        {
            data = _Data;
            return data != null;
        }
    }
}
