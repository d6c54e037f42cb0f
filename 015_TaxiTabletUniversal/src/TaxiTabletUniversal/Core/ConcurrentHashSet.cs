using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace TaxiTabletUniversal.Core
{
    /// <summary>
    /// Threadsafe hashset implementation. Based on the accepted answer on: http://stackoverflow.com/q/18922985/3574426
    /// Apparently we need one because C# does not provide because:
    /// Both are useful in very different scenarios and afaik we never really created a concrete implementation
    /// since its relatively simple to choose the right one for each specific algorithm.
    /// <see cref="https://social.msdn.microsoft.com/Forums/en-US/bab01269-6835-4b3e-a5a8-eda359d9c943/concurrent-hashset-for-net-framework?forum=parallelextensions"/>
    /// </summary>
    public class ConcurrentHashSet<TKey> : IEnumerable<TKey>
    {
        /// <summary>
        /// The dictionary values are unused; only the keys form the set, and ConcurrentDictionary
        /// provides the thread safety.
        /// </summary>
        private ConcurrentDictionary<TKey, bool> _HashSet = new ConcurrentDictionary<TKey, bool>();

        public int Length => _HashSet.Count;

        public void Add(TKey key)
        {
            // The indexer overwrites, so adding a key already present leaves the set unchanged and
            // does not throw.
            _HashSet[key] = true;
        }

        public bool TryRemove(TKey key)
        {
            // Returns false when the key is absent.
            return _HashSet.TryRemove(key, out _);
        }

        public IEnumerator<TKey> GetEnumerator()
        {
            // Enumerates a snapshot of the keys taken when this is called, so later adds or
            // removes are not seen.
            return _HashSet.Keys.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
