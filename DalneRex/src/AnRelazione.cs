/*
 * Wraps a native relation handle and exposes only its name, which is read and written through two
 * analistjobs.dll exports.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DalneRex
{
    public class AnRelazione: AnObject
    {
        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl,
     CharSet = CharSet.Unicode,
        EntryPoint = "anRelazioneGetName", ExactSpelling = true)]
        private static extern void GetName(UIntPtr hHandle,  StringBuilder csbName);

        [DllImport("analistjobs.dll", CallingConvention = CallingConvention.Cdecl,
     CharSet = CharSet.Unicode,
        EntryPoint = "anRelazioneSetName", ExactSpelling = true)]
        private static extern void SetName(UIntPtr hHandle, string csName);

        public string Name
        {
            get
            {
                // The name buffer here has a capacity of 4096 characters, much larger than the 256
                // used by the name getters of the other wrappers.
                StringBuilder csName=new StringBuilder(4096);
                GetName(m_hHandle, csName);
                return csName.ToString();
            }
            set
            {
                SetName(m_hHandle, value);
            }
        }

        /// <summary>
        /// A zero handle makes the constructor return without storing it.
        /// </summary>
        public AnRelazione(UIntPtr hHandle)

        {
            if (hHandle == UIntPtr.Zero) return;
            m_hHandle = hHandle;
        }

    }
}
