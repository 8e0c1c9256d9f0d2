/*
 * Wraps a native relation record in analistjobs.dll, whose only exposed field, its name, is read
 * and written through the handle inherited from AnObject.
 */
using System;
using System.Text;

using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace AnJobs
{
    public class AnRelazione : AnObject
    {
        [DllImport("analistjobs.dll", EntryPoint = "anRelazioneGetName", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern void GetName(UIntPtr hHandle, StringBuilder csbName);

        [DllImport("analistjobs.dll", EntryPoint = "anRelazioneSetName", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        static extern void SetName(UIntPtr hHandle,string csName);


        /// <summary>
        /// A zero handle is not stored.
        /// </summary>
        public AnRelazione(UIntPtr hHandle)
        {
            if (hHandle == UIntPtr.Zero)
            {
                return;
            }
            m_hHandle = hHandle;
        }
		/// <summary>
		/// The getter gives the native side a 4096-character buffer, larger than the 256 used by
		/// the other wrappers here.
		/// </summary>
		public string Name
        {
			get
			{
				StringBuilder sbBuffer = new StringBuilder(4096);
				GetName(m_hHandle,sbBuffer);
				return sbBuffer.ToString();
			}

			set
			{
				SetName(m_hHandle,value);
			}
		}
    }
}
