/*
 * Wraps List<T> so each supported operation runs while holding one private lock, letting several
 * threads add, remove, read and enumerate items. Each such member hides its List<T> counterpart
 * with new and forwards to base inside the lock. Because the class lists the collection interfaces
 * again, interface calls for members with a locked version here map to that version. Enumeration
 * works on a copy taken under the lock, and RemoveWhere finds and removes items in one lock hold.
 * Many other List<T> methods are hidden behind compile-time errors and throw if reached.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace TaxiTabletUniversal.Core
{
    public class ConcurrentList<T> : List<T>, IList<T>, ICollection<T>, IEnumerable<T>, System.Collections.IEnumerable
    {
        /// <summary>
        /// Private, so no outside code can take this lock; Monitor locks are reentrant, so a member
        /// that calls other members on the same thread, as RemoveWhere does, does not deadlock.
        /// </summary>
        private readonly object _Lock = new object();

        public ConcurrentList() : base()
        {
        }

        /// <summary>
        /// The base constructor copies the collection before the object can be shared, so no lock
        /// is taken here.
        /// </summary>
        public ConcurrentList(IEnumerable<T> collection) : base(collection)
        {
        }

        /// <summary>
        /// Returns an enumerator over a copy made under the lock, so the loop runs without holding
        /// it, and later Add or Remove calls neither show up in that loop nor invalidate it.
        /// </summary>
        public new IEnumerator<T> GetEnumerator()
        {
            lock (_Lock)
                return this.ToList().GetEnumerator();
        }

        /// <summary>
        /// Forwards to the public snapshot enumerator, so non-generic enumeration gets the same
        /// copy semantics.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// Removes every item matching the predicate and returns the lowest-index match, or
        /// default(T) when none matched. Walking from the end keeps RemoveAt from shifting items
        /// not yet visited: for [5, 8, 3, 8] and x == 8, index 3 is removed, then index 1, leaving
        /// [5, 3] and returning the 8 that was at index 1.
        /// </summary>
        [return: MaybeNull]
        public T RemoveWhere(Func<T, bool> predicate)
        {
            // The predicate runs while the lock is held, so other threads wait until the whole
            // scan and removal is done and never see it half finished.
            lock (_Lock)
            {
                T removedItem = default(T);
                // Count is read once at the start; removing at the current index only moves items
                // above it, which have already been visited.
                for (int index = this.Count - 1; index >= 0; index--)
                {
                    if (predicate(this[index]))
                    {
                        removedItem = this[index];
                        this.RemoveAt(index);
                    }
                }
                return removedItem;
            }
        }

        /// <summary>
        /// The value can change as soon as the lock is released, so a Count check followed by an
        /// indexer call is not atomic across threads; RemoveWhere is one way to search and remove
        /// under a single hold.
        /// </summary>
        public new int Count
        {
            get
            {
                lock (_Lock)
                    return base.Count;
            }
        }

        public new void Add(T item)
        {
            lock (_Lock)
                base.Add(item);
        }

        public new void Clear()
        {
            lock (_Lock)
                base.Clear();
        }

        public new bool Contains(T item)
        {
            lock (_Lock)
                return base.Contains(item);
        }

        /// <summary>
        /// Only this overload is locked; the other two CopyTo overloads below are blocked.
        /// </summary>
        public new void CopyTo(T[] array, int arrayIndex)
        {
            lock (_Lock)
                base.CopyTo(array, arrayIndex);
        }

        public new bool Remove(T item)
        {
            lock (_Lock)
                return base.Remove(item);
        }

        public new int IndexOf(T item)
        {
            lock (_Lock)
                return base.IndexOf(item);
        }

        public new void RemoveAt(int index)
        {
            lock (_Lock)
                base.RemoveAt(index);
        }

        public new void Insert(int index, T item)
        {
            lock (_Lock)
                base.Insert(index, item);
        }

        /// <summary>
        /// An index outside 0 to Count-1 throws ArgumentOutOfRangeException from List&lt;T&gt;, and
        /// the lock statement still releases the lock on that path.
        /// </summary>
        public new T this[int index]
        {
            get
            {
                lock (_Lock)
                    return base[index];
            }
            set
            {
                lock (_Lock)
                    base[index] = value;
            }
        }

        public new T[] ToArray()
        {
            lock (_Lock)
                return base.ToArray();
        }

        /// <summary>
        /// With error set to true, calling this or any following member on an expression typed as
        /// ConcurrentList&lt;T&gt; fails to compile; if it is reached some other way, it throws
        /// NotSupportedException.
        /// </summary>
        [Obsolete("Not Implmented", true)]
        public new void AddRange(IEnumerable<T> collection) => throw new NotSupportedException();

        [Obsolete("Not Implmented", true)]
        public new ReadOnlyCollection<T> AsReadOnly() => throw new NotSupportedException();

        [Obsolete("Not Implmented", true)]
        public new int BinarySearch(int index, int count, T item, IComparer<T> comparer) => throw new NotSupportedException();

        [Obsolete("Not Implmented", true)]
        public new int BinarySearch(T item) => throw new NotSupportedException();

        [Obsolete("Not Implmented", true)]
        public new int BinarySearch(T item, IComparer<T> comparer) => throw new NotSupportedException();

        [Obsolete("Not Implmented", true)]
        public new List<TOutput> ConvertAll<TOutput>(Converter<T, TOutput> converter) => throw new NotSupportedException();

        [Obsolete("Not Implmented", true)]
        public new void CopyTo(T[] array) => throw new NotSupportedException();

        [Obsolete("Not Implmented", true)]
        public new void CopyTo(int index, T[] array, int arrayIndex, int count) => throw new NotSupportedException();

        [Obsolete("Not Implmented", true)]
        public new bool Exists(Predicate<T> match) => throw new NotSupportedException();

        [Obsolete("Not Implmented", true)]
        public new T Find(Predicate<T> match) => throw new NotSupportedException();

        [Obsolete("Not Implmented", true)]
        public new List<T> FindAll(Predicate<T> match) => throw new NotSupportedException();

        [Obsolete("Not Implmented", true)]
        public new int FindIndex(int startIndex, int count, Predicate<T> match) => throw new NotSupportedException();

        [Obsolete("Not Implmented", true)]
        public new int FindIndex(int startIndex, Predicate<T> match) => throw new NotSupportedException();

        [Obsolete("Not Implmented", true)]
        public new int FindIndex(Predicate<T> match) => throw new NotSupportedException();

        [Obsolete("Not Implmented", true)]
        public new T FindLast(Predicate<T> match) => throw new NotSupportedException();

        [Obsolete("Not Implmented", true)]
        public new int FindLastIndex(int startIndex, int count, Predicate<T> match) => throw new NotSupportedException();

        [Obsolete("Not Implmented", true)]
        public new int FindLastIndex(int startIndex, Predicate<T> match) => throw new NotSupportedException();

        [Obsolete("Not Implmented", true)]
        public new int FindLastIndex(Predicate<T> match) => throw new NotSupportedException();

        [Obsolete("Not Implmented", true)]
        public new void ForEach(Action<T> action) => throw new NotSupportedException();

        [Obsolete("Not Implmented", true)]
        public new List<T> GetRange(int index, int count) => throw new NotSupportedException();

        [Obsolete("Not Implmented", true)]
        public new int IndexOf(T item, int index, int count) => throw new NotSupportedException();

        [Obsolete("Not Implmented", true)]
        public new int IndexOf(T item, int index) => throw new NotSupportedException();

        [Obsolete("Not Implmented", true)]
        public new void InsertRange(int index, IEnumerable<T> collection) => throw new NotSupportedException();

        [Obsolete("Not Implmented", true)]
        public new int LastIndexOf(T item) => throw new NotSupportedException();

        [Obsolete("Not Implmented", true)]
        public new int LastIndexOf(T item, int index) => throw new NotSupportedException();

        [Obsolete("Not Implmented", true)]
        public new int LastIndexOf(T item, int index, int count) => throw new NotSupportedException();

        [Obsolete("Not Implmented", true)]
        public new int RemoveAll(Predicate<T> match) => throw new NotSupportedException();

        [Obsolete("Not Implmented", true)]
        public new void RemoveRange(int index, int count) => throw new NotSupportedException();

        [Obsolete("Not Implmented", true)]
        public new void Reverse(int index, int count) => throw new NotSupportedException();

        [Obsolete("Not Implmented", true)]
        public new void Reverse() => throw new NotSupportedException();

        [Obsolete("Not Implmented", true)]
        public new void Sort(Comparison<T> comparison) => throw new NotSupportedException();

        [Obsolete("Not Implmented", true)]
        public new void Sort(int index, int count, IComparer<T> comparer) => throw new NotSupportedException();

        [Obsolete("Not Implmented", true)]
        public new void Sort() => throw new NotSupportedException();

        [Obsolete("Not Implmented", true)]
        public new void Sort(IComparer<T> comparer) => throw new NotSupportedException();

        [Obsolete("Not Implmented", true)]
        public new void TrimExcess() => throw new NotSupportedException();

        [Obsolete("Not Implmented", true)]
        public new bool TrueForAll(Predicate<T> match) => throw new NotSupportedException();
    }
}
