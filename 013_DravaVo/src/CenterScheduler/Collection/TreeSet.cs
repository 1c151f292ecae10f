/*
 * Wraps the C5 tree set so it can also be used through ISortedSet. It adds First, a copying
 * TailSet and an explicit index accessor, each delegating to the C5 base.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Security.Permissions;
using C5;

namespace CenterScheduler.Collection
{
    // Summary:
    //     Represents a sorted set.
    [Serializable]
    public class TreeSet<T> : C5.TreeSet<T>, ISortedSet<T>, C5.ISet<T>, System.Collections.Generic.ICollection<T>,
        System.Collections.Generic.IEnumerable<T>, System.Collections.IEnumerable
    {
        public TreeSet()
        {
        }

        public TreeSet(System.Collections.Generic.IComparer<T> comparer)
            : base(comparer)
        {
        }

        public TreeSet(System.Collections.Generic.IEnumerable<T> items)
        {
            this.AddAll(items);
        }
        public T First()
        {
            // An empty set yields default(T) instead of throwing, so a null or zero result can
            // mean either an empty set or a stored default value.
            return Count <= 0 ? default(T) : this[0];
        }

        public ISortedSet<T> TailSet(T limit)
        {
            // The copy keeps this set's comparer, so the tail stays in the same order, and later
            // changes to the returned set do not touch this one.
            TreeSet<T> treeSet = new TreeSet<T>(this.Comparer);
            IDirectedCollectionValue<T> ts = this.RangeFrom(limit);
            treeSet.AddAll(ts);
            return treeSet;
        }

        /// <summary>
        /// The explicit ISortedSet indexer reads by sorted position, where index 0 is the smallest
        /// element under the comparer.
        /// </summary>
        T ISortedSet<T>.this[int index]
        {
            get { return base[index]; }
        }
    }
}
