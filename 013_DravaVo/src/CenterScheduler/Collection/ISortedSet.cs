using System.Collections.Generic;
using C5;

namespace CenterScheduler.Collection
{
    /// <summary>
    /// A sorted set, SortedSet in .net 4.0
    /// </summary>
    public interface ISortedSet<T> : C5.ISet<T>
    {
        /// <summary>
        /// Returns a List view of a portion of this set without copy
        ///          Note that the returned list's element type is 
        ///          T, not C&lt;T&gt;
        /// Notice: it can not support like this:  tailSet.GetSortedView()
        /// </summary>
        /// <param name="limit">element type</param>
        ISortedSet<T> TailSet(T limit);

        /// <summary>
        /// 获取指定位置的结点
        /// </summary>
        T this[int index] { get;}

        /// <summary>
        /// 获取第一个结点
        /// </summary>
        T First();

    }

}
