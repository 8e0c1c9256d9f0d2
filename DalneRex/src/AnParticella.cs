/*
 * Wraps a native particella record, reached through the handle in m_hHandle, as six read-only
 * string properties. Each getter makes its own call to the native anDbParticellaGetName export,
 * which fills six caller-supplied buffers at once. The getter keeps one of those buffers and drops
 * the other five. Nothing is cached, so reading all six properties makes six native calls, and
 * each read reflects the native state at that moment. A call that returns zero yields an empty
 * string rather than an exception.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace DalneRex
{
    public class AnParticella : AnObject
    {
        /// <summary>
        /// The native function writes into all six StringBuilder buffers in this fixed order: name,
        /// classe, qualita, SN, SR, tipo. Every caller must pass all six buffers even when it wants
        /// only one field. The getters treat a nonzero return as a successful read.
        /// </summary>
        [DllImport("analistjobs.dll", EntryPoint = "anDbParticellaGetName", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        extern static int iPartGetName(UIntPtr hHandle, StringBuilder csbName, StringBuilder csbClasse, StringBuilder csbQualita, StringBuilder csbSN, StringBuilder csbSR, StringBuilder csbTipo);

        public string Name
        {
            get
            {
                // Each buffer has capacity 50, and the interop marshaller uses that capacity as
                // the size of the native character buffer for the field.
                StringBuilder csbName = new StringBuilder(50);
                StringBuilder csbClasse = new StringBuilder(50);
                StringBuilder csbQualita = new StringBuilder(50);
                StringBuilder csbSN = new StringBuilder(50);
                StringBuilder csbSR = new StringBuilder(50);
                StringBuilder csbTipo = new StringBuilder(50);

                string csRet = "";
                // On a zero return the buffers are not read and csRet stays empty, so a caller
                // sees the same empty string for a failed call and for an empty name.
                if (iPartGetName(m_hHandle, csbName, csbClasse, csbQualita, csbSN, csbSR, csbTipo) != 0)
                {
                    csRet = csbName.ToString();
                }
                return csRet;
            }
        }

        public string Classe
        {
            get
            {
                StringBuilder csbName = new StringBuilder(50);
                StringBuilder csbClasse = new StringBuilder(50);
                StringBuilder csbQualita = new StringBuilder(50);
                StringBuilder csbSN = new StringBuilder(50);
                StringBuilder csbSR = new StringBuilder(50);
                StringBuilder csbTipo = new StringBuilder(50);

                string csRet = "";
                if (iPartGetName(m_hHandle, csbName, csbClasse, csbQualita, csbSN, csbSR, csbTipo) != 0)
                {
                    // Same native call as Name; only the second buffer, csbClasse, is returned.
                    csRet = csbClasse.ToString();
                }
                return csRet;
            }
        }

        public string Qualita
        {
            get
            {
                StringBuilder csbName = new StringBuilder(50);
                StringBuilder csbClasse = new StringBuilder(50);
                StringBuilder csbQualita = new StringBuilder(50);
                StringBuilder csbSN = new StringBuilder(50);
                StringBuilder csbSR = new StringBuilder(50);
                StringBuilder csbTipo = new StringBuilder(50);

                string csRet = "";
                if (iPartGetName(m_hHandle, csbName, csbClasse, csbQualita, csbSN, csbSR, csbTipo) != 0)
                {
                    // Same call again; the third buffer is the one kept.
                    csRet = csbQualita.ToString();
                }
                return csRet;
            }
        }

        public string SN
        {
            get
            {
                StringBuilder csbName = new StringBuilder(50);
                StringBuilder csbClasse = new StringBuilder(50);
                StringBuilder csbQualita = new StringBuilder(50);
                StringBuilder csbSN = new StringBuilder(50);
                StringBuilder csbSR = new StringBuilder(50);
                StringBuilder csbTipo = new StringBuilder(50);

                string csRet = "";
                if (iPartGetName(m_hHandle, csbName, csbClasse, csbQualita, csbSN, csbSR, csbTipo) != 0)
                {
                    csRet = csbSN.ToString();
                }
                return csRet;
            }
        }


        public string SR
        {
            get
            {
                StringBuilder csbName = new StringBuilder(50);
                StringBuilder csbClasse = new StringBuilder(50);
                StringBuilder csbQualita = new StringBuilder(50);
                StringBuilder csbSN = new StringBuilder(50);
                StringBuilder csbSR = new StringBuilder(50);
                StringBuilder csbTipo = new StringBuilder(50);

                string csRet = "";
                if (iPartGetName(m_hHandle, csbName, csbClasse, csbQualita, csbSN, csbSR, csbTipo) != 0)
                {
                    csRet = csbSR.ToString();
                }
                return csRet;
            }
        }

        public string Tipo
        {
            get
            {
                StringBuilder csbName = new StringBuilder(50);
                StringBuilder csbClasse = new StringBuilder(50);
                StringBuilder csbQualita = new StringBuilder(50);
                StringBuilder csbSN = new StringBuilder(50);
                StringBuilder csbSR = new StringBuilder(50);
                StringBuilder csbTipo = new StringBuilder(50);

                string csRet = "";
                if (iPartGetName(m_hHandle, csbName, csbClasse, csbQualita, csbSN, csbSR, csbTipo) != 0)
                {
                    // Tipo is the sixth and last buffer in the native argument order.
                    csRet = csbTipo.ToString();
                }
                return csRet;
            }
        }

        /// <summary>
        /// Stores the handle unchanged, with no check for UIntPtr.Zero, and every property passes
        /// it straight to the native call.
        /// </summary>
        public AnParticella(UIntPtr hHandle)
        {
            m_hHandle = hHandle;
        }
    }
}
