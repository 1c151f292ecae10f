using System;
using System.Collections.Generic;

namespace CenterScheduler.Collection
{
    /// <summary>
    /// HashSet with ISet interface. Based on System.Collections.Generic.HashSet.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [Serializable]
    public class HashSet<T> : System.Collections.Generic.HashSet<T>, ISet<T>
    {
        #region Constructors

        /// <summary>
        /// Constructs a new empty HashSet
        /// </summary>
        public HashSet()
        {
        }

        /// <summary>
        /// Constructs a new HashSet with the contents given
        /// </summary>
        /// <param name="collection"></param>
        public HashSet(IEnumerable<T> collection)
            : base(collection)
        {
        }

        /// <summary>
        /// Deserialization constructor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected HashSet(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info,context)
        {
        }

        #endregion
    }
}
