/*
 * Each virtual member of CList is overridden to run its base inside lock (FSyncRoot). The base
 * members call the virtual members again and the lock is taken again, so a composite member such
 * as AddIfNotContains or Contains(list) finishes inside one hold. The explicit IList and
 * ICollection members of CList reach these overrides, so non-generic callers get the lock too.
 * Callers who need several calls to act as one lock SyncRoot themselves.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Framework.Utils
{
    /// <summary>
    /// A thread-safe list: every member runs under a lock on SyncRoot (the lock is reentrant, so a
    /// member may call others); enumeration walks a copy taken under the lock. All safe lists share
    /// one SyncRoot: a list's loader (CAutoLoadList) runs under it and fills or clears other lists,
    /// and a lock of each list's own would let two such loaders wait on each other.
    /// </summary>
    public class CSafeList<T> : CList<T>
    {
        /// <summary>
        /// A static field of a generic class exists once per type argument: CSafeList&lt;int&gt;
        /// and CSafeList&lt;string&gt; would each have their own. Taking the object from the
        /// non-generic holder gives every type argument the same lock.
        /// </summary>
        private static readonly object FSyncRoot = CSafeListSyncRoot.Value;

        public CSafeList()
            : base()
        {
        }

        public CSafeList(IEnumerable<T> collection)
            : base(collection)
        {
        }

        public CSafeList(int capacity)
            : base(capacity)
        {
        }

        /// <summary>
        /// Locking this from outside groups several calls into one step, since the members relock
        /// reentrantly. Example: lock (list.SyncRoot) { if (list.Count &gt; 0) x = list[0]; }.
        /// </summary>
        public override object SyncRoot
        {
            get { return FSyncRoot; }
        }

        public override int Count
        {
            // The value is only current while the lock is held. Another thread can change the list
            // before the caller uses it.
            get { lock (FSyncRoot) return base.Count; }
        }

        public override T this[int index]
        {
            get { lock (FSyncRoot) return base[index]; }
            set { lock (FSyncRoot) base[index] = value; }
        }

        public override void Add(T item)
        {
            lock (FSyncRoot) base.Add(item);
        }

        public override void AddRange(IEnumerable<T> collection)
        {
            lock (FSyncRoot) base.AddRange(collection);
        }

        public override bool AddIfNotContains(T item)
        {
            // Base calls the virtual Contains and then Add, which relock reentrantly. The check
            // and the add happen in one hold, so two threads cannot both add the same item.
            lock (FSyncRoot) return base.AddIfNotContains(item);
        }

        public override void AddRangeIfNotContains(IEnumerable<T> collection)
        {
            // The whole range is added in one hold, so other threads see either none of it or all
            // of it.
            lock (FSyncRoot) base.AddRangeIfNotContains(collection);
        }

        public override void Insert(int index, T item)
        {
            lock (FSyncRoot) base.Insert(index, item);
        }

        public override bool Remove(T item)
        {
            lock (FSyncRoot) return base.Remove(item);
        }

        public override void RemoveAt(int index)
        {
            lock (FSyncRoot) base.RemoveAt(index);
        }

        public override void Clear()
        {
            // base.Clear calls the virtual OnClear, which takes the same lock again. A derived
            // OnClear therefore runs with the lock held.
            lock (FSyncRoot) base.Clear();
        }

        public override bool Contains(T item)
        {
            lock (FSyncRoot) return base.Contains(item);
        }

        public override bool Contains(IEnumerable<T> List)
        {
            // The List argument is enumerated while the lock is held. If it is itself a CSafeList,
            // it takes its snapshot under the same lock.
            lock (FSyncRoot) return base.Contains(List);
        }

        public override bool ContainsAny(IEnumerable<T> List)
        {
            lock (FSyncRoot) return base.ContainsAny(List);
        }

        public override ReadOnlyCollection<T> AsReadOnly()
        {
            // The wrapper views the live inner list rather than a copy. Reads through it do not
            // take this lock.
            lock (FSyncRoot) return base.AsReadOnly();
        }

        public override int BinarySearch(T item)
        {
            lock (FSyncRoot) return base.BinarySearch(item);
        }

        public override int BinarySearch(T item, IComparer<T> comparer)
        {
            lock (FSyncRoot) return base.BinarySearch(item, comparer);
        }

        public override int BinarySearch(int index, int count, T item, IComparer<T> comparer)
        {
            lock (FSyncRoot) return base.BinarySearch(index, count, item, comparer);
        }

        public override List<TOutput> ConvertAll<TOutput>(Converter<T, TOutput> converter)
        {
            lock (FSyncRoot) return base.ConvertAll(converter);
        }

        public override void CopyTo(T[] array)
        {
            lock (FSyncRoot) base.CopyTo(array);
        }

        public override void CopyTo(T[] array, int arrayIndex)
        {
            lock (FSyncRoot) base.CopyTo(array, arrayIndex);
        }

        public override void CopyTo(int index, T[] array, int arrayIndex, int count)
        {
            lock (FSyncRoot) base.CopyTo(index, array, arrayIndex, count);
        }

        public override bool Exists(Predicate<T> match)
        {
            // The predicate runs while the shared lock is held. Every other thread that uses any
            // CSafeList waits until it returns.
            lock (FSyncRoot) return base.Exists(match);
        }

        public override T Find(Predicate<T> match)
        {
            lock (FSyncRoot) return base.Find(match);
        }

        public override List<T> FindAll(Predicate<T> match)
        {
            lock (FSyncRoot) return base.FindAll(match);
        }

        public override int FindIndex(Predicate<T> match)
        {
            lock (FSyncRoot) return base.FindIndex(match);
        }

        public override int FindIndex(int startIndex, Predicate<T> match)
        {
            lock (FSyncRoot) return base.FindIndex(startIndex, match);
        }

        public override int FindIndex(int startIndex, int count, Predicate<T> match)
        {
            lock (FSyncRoot) return base.FindIndex(startIndex, count, match);
        }

        public override T FindLast(Predicate<T> match)
        {
            lock (FSyncRoot) return base.FindLast(match);
        }

        public override int FindLastIndex(Predicate<T> match)
        {
            lock (FSyncRoot) return base.FindLastIndex(match);
        }

        public override int FindLastIndex(int startIndex, Predicate<T> match)
        {
            lock (FSyncRoot) return base.FindLastIndex(startIndex, match);
        }

        public override int FindLastIndex(int startIndex, int count, Predicate<T> match)
        {
            lock (FSyncRoot) return base.FindLastIndex(startIndex, count, match);
        }

        public override void ForEach(Action<T> action)
        {
            // The action runs with the shared lock held. An action that waits on another thread
            // which touches any CSafeList would wait forever.
            lock (FSyncRoot) base.ForEach(action);
        }

        public override IEnumerator<T> GetEnumerator()
        {
            // Enumerates a copy made under the lock, so the loop holds no lock while it runs.
            // Example: a list of 3 is enumerated while another thread adds a fourth item; the loop
            // still sees 3.
            lock (FSyncRoot) return ((IEnumerable<T>)base.ToArray()).GetEnumerator();
        }

        public override List<T> GetRange(int index, int count)
        {
            lock (FSyncRoot) return base.GetRange(index, count);
        }

        public override int IndexOf(T item)
        {
            lock (FSyncRoot) return base.IndexOf(item);
        }

        public override int IndexOf(T item, int index)
        {
            lock (FSyncRoot) return base.IndexOf(item, index);
        }

        public override int IndexOf(T item, int index, int count)
        {
            lock (FSyncRoot) return base.IndexOf(item, index, count);
        }

        public override int LastIndexOf(T item)
        {
            lock (FSyncRoot) return base.LastIndexOf(item);
        }

        public override int LastIndexOf(T item, int index)
        {
            lock (FSyncRoot) return base.LastIndexOf(item, index);
        }

        public override int LastIndexOf(T item, int index, int count)
        {
            lock (FSyncRoot) return base.LastIndexOf(item, index, count);
        }

        public override void Reverse()
        {
            lock (FSyncRoot) base.Reverse();
        }

        public override void Reverse(int index, int count)
        {
            lock (FSyncRoot) base.Reverse(index, count);
        }

        public override void Sort()
        {
            lock (FSyncRoot) base.Sort();
        }

        public override void Sort(Comparison<T> comparison)
        {
            lock (FSyncRoot) base.Sort(comparison);
        }

        public override void Sort(IComparer<T> comparer)
        {
            lock (FSyncRoot) base.Sort(comparer);
        }

        public override void Sort(int index, int count, IComparer<T> comparer)
        {
            lock (FSyncRoot) base.Sort(index, count, comparer);
        }

        public override T[] ToArray()
        {
            // Returns a new array. The copy is made in one hold, so it is a consistent snapshot.
            lock (FSyncRoot) return base.ToArray();
        }

        public override void TrimExcess()
        {
            lock (FSyncRoot) base.TrimExcess();
        }

        public override bool TrueForAll(Predicate<T> match)
        {
            lock (FSyncRoot) return base.TrueForAll(match);
        }

        protected override void OnClear()
        {
            // Clear reaches this while already holding the lock, and the lock is taken again
            // reentrantly. Derived lists that override OnClear call this base while holding the
            // lock.
            lock (FSyncRoot) base.OnClear();
        }
    }

    /// <summary>The one lock of every CSafeList, whatever its item type.</summary>
    internal static class CSafeListSyncRoot
    {
        internal static readonly object Value = new object();
    }
}
