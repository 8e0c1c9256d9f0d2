/*
 * Wraps a native record handle supplied by the caller; the two private imports exchange a value
 * string with the native library, keyed by an int rather than a UIntPtr handle.
 */
using System;
using System.Text;

namespace DalneRex
{
    public class AnDbParticella:AnObject
    {
        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anDbParticellaSetVal"
            , CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true
            , CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void iSetVal(int hHandle, string csbVal);

        [System.Runtime.InteropServices.DllImport("melbelixjobs.dll", EntryPoint = "anDbParticellaGetVal"
            , CharSet = System.Runtime.InteropServices.CharSet.Unicode, ExactSpelling = true
            , CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern void iGetVal(int hHandle, System.Text.StringBuilder csbVal);
        /// <summary>
        /// Stores the handle only when it is non-zero; otherwise m_hHandle keeps the base class's
        /// initial value.
        /// </summary>
        public AnDbParticella(UIntPtr hHandle)
        {
            if (hHandle == UIntPtr.Zero)
                return;

            m_hHandle = hHandle;
        }
    }
}
