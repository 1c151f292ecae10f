// Stand-in for the C5 collection library (not served here), written from its callers in
// 013_DravaVo/src/CenterScheduler/Collection: a sorted set without duplicates, read by position.
using System;
using System.Collections;
using System.Collections.Generic;

namespace C5
{
    /// <summary>A set of items.</summary>
    public interface ISet<T> : System.Collections.Generic.ICollection<T>
    {
    }

    /// <summary>A view of items in order.</summary>
    public interface IDirectedCollectionValue<T> : IEnumerable<T>
    {
    }

    /// <summary>A sorted set kept as an ordered list, so it can be read by position.</summary>
    [Serializable]
    public class TreeSet<T> : ISet<T>
    {
        private readonly List<T> items = new List<T>();
        private readonly IComparer<T> comparer;

        public TreeSet() : this(Comparer<T>.Default)
        {
        }

        public TreeSet(IComparer<T> comparer)
        {
            this.comparer = comparer ?? Comparer<T>.Default;
        }

        public IComparer<T> Comparer
        {
            get { return comparer; }
        }

        public T this[int index]
        {
            get { return items[index]; }
        }

        public int Count
        {
            get { return items.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>Adds the item unless an equal one (by the comparer) is held.</summary>
        public bool Add(T item)
        {
            int i = items.BinarySearch(item, comparer);
            if (i >= 0) return false;
            items.Insert(~i, item);
            return true;
        }

        void System.Collections.Generic.ICollection<T>.Add(T item)
        {
            Add(item);
        }

        public void AddAll(IEnumerable<T> range)
        {
            foreach (T item in range) Add(item);
        }

        /// <summary>The items at or above bot, in order.</summary>
        public IDirectedCollectionValue<T> RangeFrom(T bot)
        {
            int i = items.BinarySearch(bot, comparer);
            if (i < 0) i = ~i;
            return new Range(items.GetRange(i, items.Count - i));
        }

        public bool Contains(T item)
        {
            return items.BinarySearch(item, comparer) >= 0;
        }

        public bool Remove(T item)
        {
            int i = items.BinarySearch(item, comparer);
            if (i < 0) return false;
            items.RemoveAt(i);
            return true;
        }

        public void Clear()
        {
            items.Clear();
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            items.CopyTo(array, arrayIndex);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        [Serializable]
        private class Range : IDirectedCollectionValue<T>
        {
            private readonly List<T> part;

            public Range(List<T> part)
            {
                this.part = part;
            }

            public IEnumerator<T> GetEnumerator()
            {
                return part.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }
    }
}
