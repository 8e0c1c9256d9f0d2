/*
 * Decides whether a product may run, either from a hardware key reached through the native
 * smartlink call or from a license held by ACTKeyMng. Both key routines fill a KEY_NET struct,
 * send commands through smartlink and read its status after each call, treating any nonzero value
 * as failure. CheckActivation combines the key byte test with the license test. SetActivation
 * writes a new license only when the license test fails. GetCodiceUtente reads a six-character
 * code from the key's data area.
 */
using System;

using SMARTKEY;
using LicUtility;
using LicUtility.PelvaRia;

namespace MasterActivationKeyCode
{
    public class EutronModule
    {
        /// <summary>
        /// Opens a network key session, reads the 64 data bytes and reports whether the byte at
        /// nPos equals nVersion. nPos must lie in 0..63, or the array access throws. nVersion
        /// outside 0..255 can never match a byte.
        /// </summary>
        static private bool ChechKey(int nPos, int nVersion)
        {
            try
            {
                SKEYLINK.KEY_NET key = new SKEYLINK.KEY_NET();
                // These lengths must equal the SizeConst values in KEY_NET, or marshaling the
                // struct to the native call fails.
                key.label = new byte[16];
                key.password = new byte[16];
                key.data = new byte[64];
                key.ext_data = new byte[352];

                for (int i = 0; i < 16; i++)
                {
                    key.label[i] = 0;
                }
                for (int i = 0; i < 16; i++)
                {
                    key.password[i] = 0;
                }

                string label = "KEY_LABEL";
                string password = "KEY_PASSWORD";

                // Only label.Length bytes are copied, so the rest of the 16-byte field stays zero
                // as padding. Each char is cast to byte, keeping only its low 8 bits.
                for (int i = 0; i < label.Length; i++)
                {
                    key.label[i] = (byte)label[i];
                }
                for (int i = 0; i < password.Length; i++)
                {
                    key.password[i] = (byte)password[i];
                }

                key.net_command = SK_NET_COMMANDS.NET_KEY_OPEN;
                SKEYLINK.smartlink(ref key);
                // A nonzero status means the key was not opened, so the check fails at once.
                if ((int)key.status != 0)
                {
                    return false;
                }

                key.net_command = SK_NET_COMMANDS.NET_KEY_ACCESS;
                key.command = SK_COMMANDS.READING_MODE;
                SKEYLINK.smartlink(ref key);
                if ((int)key.status != 0)
                {
                    return false;
                }
                bool bMaster = false;
                // For example, with nPos 3 and nVersion 2, the check passes only when data[3]
                // holds 2.
                if (key.data[nPos] == nVersion)
                {
                    bMaster = true;
                }

                for (int i = 0; i < label.Length; i++)
                {
                    key.label[i] = (byte)label[i];
                }

                // Closes the session opened with NET_KEY_OPEN before the result is returned.
                key.net_command = SK_NET_COMMANDS.NET_KEY_CLOSE;
                SKEYLINK.smartlink(ref key);
                return bMaster;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        static public string GetCodiceUtente()
        {
            try
            {
                string csCodiceUtente = null;

                SKEYLINK.KEY_NET key = new SKEYLINK.KEY_NET();

                key.label = new byte[16];
                key.password = new byte[16];
                key.data = new byte[64];
                key.ext_data = new byte[352];

                for (int i = 0; i < 16; i++)
                {
                    key.label[i] = 0;
                }
                for (int i = 0; i < 16; i++)
                {
                    key.password[i] = 0;
                }

                string label = "KEY_LABEL";
                string password = "KEY_PASSWORD";

                for (int i = 0; i < label.Length; i++)
                {
                    key.label[i] = (byte)label[i];
                }
                for (int i = 0; i < password.Length; i++)
                {
                    key.password[i] = (byte)password[i];
                }

                // Unlike ChechKey, this sets only the command field and leaves net_command at its
                // default value.
                key.command = SK_COMMANDS.LOCATING_MODE;
                SKEYLINK.smartlink(ref key);
                if ((int)key.status != 0)
                {
                    return null;
                }

                key.command = SK_COMMANDS.READING_MODE;
                SKEYLINK.smartlink(ref key);
                if ((int)key.status != 0)
                {
                    return null;
                }

                // The first six data bytes each become one char. Appending to null yields just the
                // appended text, so bytes 65 and 66 would begin the code as "AB".
                for (int i = 0; i < 6; i++)
                {
                    csCodiceUtente += Convert.ToChar(key.data[i]).ToString();
                }

                return csCodiceUtente;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// True only when ACTKeyMng reports the product enabled for the given registry keys.
        /// </summary>
        static private bool CheckLicense(MPProduct cProduct, string csKeyRegRegistration, string csKeyRegFirstInstall)
        {
            try
            {
                ACTKeyMng cActKeyMng = new ACTKeyMng(cProduct, csKeyRegRegistration, csKeyRegFirstInstall);
                if (cActKeyMng.IsEnabled())
                {
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// If a license is already enabled, the whole block is skipped and true is returned with
        /// csLicense left empty. Otherwise a CRC is built from the product's Oid, the activation is
        /// written, and enablement is checked again.
        /// </summary>
        static public bool SetActivation(MPProduct cProduct, string csKeyRegRegistration, string csKeyRegFirstInstall,
            string csCodNazione, string csCodCliente, string csOleDataScad, string csMac, out string csLicense)
        {
            csLicense = string.Empty;
            try
            {
                ACTKeyMng cActKeyMng = new ACTKeyMng(cProduct, csKeyRegRegistration, csKeyRegFirstInstall);
                if (CheckLicense(cProduct, csKeyRegRegistration, csKeyRegFirstInstall) == false)
                {
                    string csCRC = string.Empty;
                    if (cActKeyMng.CalcCRC(cProduct.Oid.ToString(), out csCRC) == false)
                    {
                        return false;
                    }
                    if (cActKeyMng.SetActivation(csCodNazione, csCodCliente, csCRC, csOleDataScad, csMac, out csLicense) == false)
                    {
                        return false;
                    }
                    if (cActKeyMng.IsEnabled() == false)
                    {
                        // If the new activation still does not enable the product,
                        // InitKeysRegistro runs before the call reports false.
                        cActKeyMng.InitKeysRegistro();
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return true;
        }
        static public bool CheckActivation(int nPos, int nVersion, MPProduct cProduct, string csKeyRegRegistration,
            string csKeyRegFirstInstall)
        {
            try
            {
                // Because && short-circuits, the license is checked only when the key check fails.
                // The result is false only when both fail.
                if ((ChechKey(nPos, nVersion) == false) && (CheckLicense(cProduct, csKeyRegRegistration, csKeyRegFirstInstall) == false))
                {
                    return false;
                }
                return true;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
