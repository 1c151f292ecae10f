/*
 * A serializable, non-generic TreeSet that adds nothing to ArrayList beyond an empty constructor.
 */
using System;
using System.Collections;
using System.Security.Permissions;

namespace CenterScheduler.Collection
{
    [Serializable]
    public class TreeSet
        : ArrayList
    {
        public TreeSet()
        {
        }
    }

}
