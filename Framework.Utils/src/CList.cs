/*
 * A general list that wraps a List<T> held in FItems and forwards each member to it. Because the
 * members are virtual, a derived list can step into any of them. Composite members are built on
 * the virtual Add and Contains: AddIfNotContains, AddRangeIfNotContains, Contains(list) and
 * ContainsAny. The non-generic IList and ICollection members route through the virtual generic
 * ones. So an override is reached whichever interface a caller uses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Framework.Utils
{
    /// <summary>
    /// A list whose members are virtual, so that derived lists (loading, locking, checking lists)
    /// can step in; Clear goes through OnClear.
    /// </summary>
    public class CList<T> : IList<T>, IList
    {
        /// <summary>
        /// Protected, so derived lists can reach the items directly. Going through this field
        /// bypasses the virtual members and any lock they take.
        /// </summary>
        protected List<T> FItems;

        public CList()
        {
            FItems = new List<T>();
        }

        /// <summary>
        /// Copies the items. A null collection throws ArgumentNullException from List&lt;T&gt;.
        /// </summary>
        public CList(IEnumerable<T> collection)
        {
            FItems = new List<T>(collection);
        }

        /// <summary>
        /// Only presizes the list. A negative capacity throws ArgumentOutOfRangeException.
        /// </summary>
        public CList(int capacity)
        {
            FItems = new List<T>(capacity);
        }

        #region Properties

        public virtual int Count
        {
            get { return FItems.Count; }
        }

        public virtual T this[int index]
        {
            get { return FItems[index]; }
            set { FItems[index] = value; }
        }

        public virtual object SyncRoot
        {
            get { return ((ICollection)FItems).SyncRoot; }
        }

        /// <summary>
        /// Not virtual and always false.
        /// </summary>
        public bool IsReadOnly
        {
            get { return false; }
        }

        #endregion Properties

        #region Methods

        public virtual void Add(T item)
        {
            FItems.Add(item);
        }

        public virtual void AddRange(IEnumerable<T> collection)
        {
            FItems.AddRange(collection);
        }

        /// <summary>
        /// The check and the add both go through the virtual members, so a derived list's overrides
        /// apply. The result tells whether the item was added.
        /// </summary>
        public virtual bool AddIfNotContains(T item)
        {
            if (Contains(item))
                return false;
            Add(item);
            return true;
        }

        /// <summary>
        /// Each item is checked against the list as it grows, so duplicates inside the collection
        /// are dropped too. Example: {1} plus {1, 2, 2} gives {1, 2}.
        /// </summary>
        public virtual void AddRangeIfNotContains(IEnumerable<T> collection)
        {
            foreach (T item in collection)
                AddIfNotContains(item);
        }

        public virtual void Insert(int index, T item)
        {
            FItems.Insert(index, item);
        }

        public virtual bool Remove(T item)
        {
            return FItems.Remove(item);
        }

        public virtual void RemoveAt(int index)
        {
            FItems.RemoveAt(index);
        }

        public virtual void Clear()
        {
            // Derived lists override OnClear rather than Clear, so that clearing reached from any
            // path runs their extra work.
            OnClear();
        }

        /// <summary>
        /// Does the clearing; derived lists clear what they keep beside the items and call the base.
        /// </summary>
        protected virtual void OnClear()
        {
            FItems.Clear();
        }

        public virtual bool Contains(T item)
        {
            return FItems.Contains(item);
        }

        /// <summary>
        /// True when every item of List is in this list (an empty List gives true).
        /// </summary>
        public virtual bool Contains(IEnumerable<T> List)
        {
            // Example: this list is {1, 2, 3}. Then {1, 3} gives true and {1, 4} gives false.
            foreach (T item in List)
                if (!Contains(item))
                    return false;
            return true;
        }

        /// <summary>
        /// True when at least one item of List is in this list.
        /// </summary>
        public virtual bool ContainsAny(IEnumerable<T> List)
        {
            // Example: this list is {1, 2}. Then {5, 2} gives true and an empty List gives false.
            foreach (T item in List)
                if (Contains(item))
                    return true;
            return false;
        }

        public virtual ReadOnlyCollection<T> AsReadOnly()
        {
            return FItems.AsReadOnly();
        }

        public virtual int BinarySearch(T item)
        {
            // The list must already be sorted. When the item is missing, the result is the bitwise
            // complement of its insertion index. Example: searching [1, 3, 5] for 4 returns ~2,
            // which is -3.
            return FItems.BinarySearch(item);
        }

        public virtual int BinarySearch(T item, IComparer<T> comparer)
        {
            return FItems.BinarySearch(item, comparer);
        }

        public virtual int BinarySearch(int index, int count, T item, IComparer<T> comparer)
        {
            return FItems.BinarySearch(index, count, item, comparer);
        }

        public virtual List<TOutput> ConvertAll<TOutput>(Converter<T, TOutput> converter)
        {
            // Returns a new List. Later changes to this list are not reflected in it.
            return FItems.ConvertAll(converter);
        }

        public virtual void CopyTo(T[] array)
        {
            FItems.CopyTo(array);
        }

        public virtual void CopyTo(T[] array, int arrayIndex)
        {
            FItems.CopyTo(array, arrayIndex);
        }

        public virtual void CopyTo(int index, T[] array, int arrayIndex, int count)
        {
            FItems.CopyTo(index, array, arrayIndex, count);
        }

        public virtual bool Exists(Predicate<T> match)
        {
            return FItems.Exists(match);
        }

        public virtual T Find(Predicate<T> match)
        {
            return FItems.Find(match);
        }

        public virtual List<T> FindAll(Predicate<T> match)
        {
            // Returns a new List of the matches. An empty result is an empty list, not null.
            return FItems.FindAll(match);
        }

        public virtual int FindIndex(Predicate<T> match)
        {
            return FItems.FindIndex(match);
        }

        public virtual int FindIndex(int startIndex, Predicate<T> match)
        {
            return FItems.FindIndex(startIndex, match);
        }

        public virtual int FindIndex(int startIndex, int count, Predicate<T> match)
        {
            return FItems.FindIndex(startIndex, count, match);
        }

        public virtual T FindLast(Predicate<T> match)
        {
            return FItems.FindLast(match);
        }

        public virtual int FindLastIndex(Predicate<T> match)
        {
            return FItems.FindLastIndex(match);
        }

        public virtual int FindLastIndex(int startIndex, Predicate<T> match)
        {
            return FItems.FindLastIndex(startIndex, match);
        }

        public virtual int FindLastIndex(int startIndex, int count, Predicate<T> match)
        {
            return FItems.FindLastIndex(startIndex, count, match);
        }

        public virtual void ForEach(Action<T> action)
        {
            FItems.ForEach(action);
        }

        public virtual IEnumerator<T> GetEnumerator()
        {
            // This is List<T>'s own enumerator. Changing the list during a foreach makes the next
            // step throw InvalidOperationException.
            return FItems.GetEnumerator();
        }

        public virtual List<T> GetRange(int index, int count)
        {
            return FItems.GetRange(index, count);
        }

        public virtual int IndexOf(T item)
        {
            return FItems.IndexOf(item);
        }

        public virtual int IndexOf(T item, int index)
        {
            return FItems.IndexOf(item, index);
        }

        public virtual int IndexOf(T item, int index, int count)
        {
            return FItems.IndexOf(item, index, count);
        }

        public virtual int LastIndexOf(T item)
        {
            return FItems.LastIndexOf(item);
        }

        public virtual int LastIndexOf(T item, int index)
        {
            return FItems.LastIndexOf(item, index);
        }

        public virtual int LastIndexOf(T item, int index, int count)
        {
            return FItems.LastIndexOf(item, index, count);
        }

        public virtual void Reverse()
        {
            FItems.Reverse();
        }

        public virtual void Reverse(int index, int count)
        {
            FItems.Reverse(index, count);
        }

        public virtual void Sort()
        {
            FItems.Sort();
        }

        public virtual void Sort(Comparison<T> comparison)
        {
            FItems.Sort(comparison);
        }

        public virtual void Sort(IComparer<T> comparer)
        {
            FItems.Sort(comparer);
        }

        public virtual void Sort(int index, int count, IComparer<T> comparer)
        {
            FItems.Sort(index, count, comparer);
        }

        public virtual T[] ToArray()
        {
            return FItems.ToArray();
        }

        public virtual void TrimExcess()
        {
            FItems.TrimExcess();
        }

        public virtual bool TrueForAll(Predicate<T> match)
        {
            return FItems.TrueForAll(match);
        }

        #endregion Methods

        #region Non-generic interfaces (through the virtual members)

        IEnumerator IEnumerable.GetEnumerator()
        {
            // Routes through the virtual GetEnumerator, so a derived list's enumeration is also
            // used for non-generic callers.
            return GetEnumerator();
        }

        bool IList.IsFixedSize
        {
            get { return false; }
        }

        bool ICollection.IsSynchronized
        {
            get { return false; }
        }

        object IList.this[int index]
        {
            get { return this[index]; }
            // A value that is not a T throws InvalidCastException.
            set { this[index] = (T)value; }
        }

        int IList.Add(object value)
        {
            Add((T)value);
            // The new item is appended, so its index is Count - 1.
            return Count - 1;
        }

        bool IList.Contains(object value)
        {
            // A value of another type gives false instead of throwing.
            return (value is T || value == null) && Contains((T)value);
        }

        int IList.IndexOf(object value)
        {
            // A value of another type gives -1, the same as a T that is not found.
            return (value is T || value == null) ? IndexOf((T)value) : -1;
        }

        void IList.Insert(int index, object value)
        {
            Insert(index, (T)value);
        }

        void IList.Remove(object value)
        {
            // A value of another type is ignored.
            if (value is T || value == null)
                Remove((T)value);
        }

        void ICollection.CopyTo(Array array, int index)
        {
            // Copies through the virtual ToArray and then Array.Copy. A target array that is too
            // small from index onward throws ArgumentException.
            T[] items = ToArray();
            Array.Copy(items, 0, array, index, items.Length);
        }

        #endregion Non-generic interfaces (through the virtual members)
    }
}
