using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WordGroup
{
    public abstract class OneInstance
    {
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr OpenMutex(uint dwDesiredAccess, int bInheritHandle, string lpName);
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr CreateMutex(IntPtr lpMutexAttributes, int bInitialOwner, string lpName);
        /// <summary>
        /// Returns true only when no mutex of this name exists yet. The created handle is never
        /// closed, so later copies find the mutex until this process exits.
        /// </summary>
        public static bool IsFirst(string appId)
        {
            bool IsFirst = false;
            if (OpenMutex(0x1F0001, 0, appId) == IntPtr.Zero)
            {
                CreateMutex(IntPtr.Zero, 0, appId);
                IsFirst = true;
            }
            return IsFirst;
        }
    }
}
