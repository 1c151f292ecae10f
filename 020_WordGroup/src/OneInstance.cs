using System;
using System.Threading;
using System.Windows.Forms;

namespace WordGroup
{
    public abstract class OneInstance
    {
        // A session-local named mutex (no "Global\" prefix), held in a field so it lives until the process exits.
        private static Mutex mutex;
        /// <summary>
        /// Returns true only when no mutex of this name exists yet. The created mutex is never
        /// closed, so later copies find the mutex until this process exits.
        /// </summary>
        public static bool IsFirst(string appId)
        {
            bool IsFirst = false;
            mutex = new Mutex(false, appId, out IsFirst);
            return IsFirst;
        }
    }
}
