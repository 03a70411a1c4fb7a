using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace UtilityClassLibrary
{
    public class NamedEvent:WaitHandle
    {
        [DllImport("Kernel32.dll")]
        public static extern IntPtr CreateEventA(
            IntPtr pSec,      // SECURITY_ATTRIBUTES or NULL
            bool bManualReset,  // true if we want the event to be manual-reset.
            bool bInitialState, // true if we want the object to be initially set.
            string strName      // the name for the object.
            );

        [DllImport("Kernel32.dll")]
        public static extern IntPtr OpenEventA(
            uint pDesired,      
            bool bInherit,     
            string strName     
            );

        [DllImport("Kernel32.dll")]
        public static extern bool SetEvent(
            IntPtr hEvent      // our event handle.
            );

        public NamedEvent(bool bManualReset, bool bInitialState, string strName)
        {
            // If an event with this name already exists, Windows returns it and ignores both
            // flags. A failed call leaves the handle zero, and nothing here checks it.
            Handle = CreateEventA(IntPtr.Zero, bManualReset, bInitialState, strName);
        }

        public bool Set()
        {
            return SetEvent(Handle);
        }
    }
}
