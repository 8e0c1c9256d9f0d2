/*
 * Checks whether the first hardware protection key holds an expected version byte. It opens the
 * key through the network key interop layer with a label and password, reads the key's data block,
 * compares one byte and closes the key. Any driver error along the way yields false.
 */
using System;
using ActivationKeyCode;

namespace ActivationkeyCode
{
    public class EutronModule
    {
        
        //
        // Metodo EutronModule ChechKey:controlla se programma è compatibile con lettore
        // 2.3.7: restituisce False se la 1° chiave connessa non è compatibile
        //
        public EutronModule()
        {
        }
        /// <summary>
        /// nPos indexes the 64-byte data block, so it must be 0 to 63 or the comparison throws
        /// IndexOutOfRangeException. nVersion is compared with a byte value, so only 0 to 255 can
        /// ever match.
        /// </summary>
        public static bool ChechKey(int nPos, int nVersion)
        {
            int nKeyCount;
            int nIdx1;
            try
            {
                SMARTKEY.SKEYLINK.KEY_NET KeyData;

                // The arrays are sized to the ByValArray lengths declared on KEY_NET so the struct
                // can be marshaled to the native call.
                KeyData = new SMARTKEY.SKEYLINK.KEY_NET();
                KeyData.label = new byte[16];
                KeyData.password = new byte[16];
                KeyData.data = new byte[64];
                KeyData.ext_data = new byte[352];

                //eseguo apertura
                for (nIdx1 = 0; nIdx1 < 16; nIdx1++)
                {
                    KeyData.label[nIdx1] = 0;
                }

                for (nIdx1 = 0; nIdx1 < 16; nIdx1++)
                {
                    KeyData.password[nIdx1] = 0;
                }

                // Each char is cast to byte, which keeps only its low 8 bits. A label or password
                // longer than 16 characters throws IndexOutOfRangeException, and a shorter one
                // leaves the remaining bytes at zero.
                string csSLabel = StringTable.cTst(-1670757766);
                string csSPwd = StringTable.cTst(-1670757802);
                for (nIdx1 = 0; nIdx1 < csSLabel.Length; nIdx1++)
                {
                    KeyData.label[nIdx1] = (byte)csSLabel[nIdx1];
                }
                for (nIdx1 = 0; nIdx1 < csSPwd.Length; nIdx1++)
                {
                    KeyData.password[nIdx1] = (byte)csSPwd[nIdx1];
                }


                // After each call the driver result is read from KeyData.status, not from the
                // return value of smartlink.
                KeyData.net_command = SMARTKEY.SK_NET_COMMANDS.NET_KEY_OPEN;

                SMARTKEY.SKEYLINK.smartlink(ref KeyData);
                if ((KeyData.status) != SMARTKEY.SK_NET_ERRORS.ST_OK)
                {
                    return (false);
                }
                //eseguo accesso al fixingpoint
                KeyData.net_command = SMARTKEY.SK_NET_COMMANDS.NET_KEY_ACCESS;
                // The version comparison reads KeyData.data right after this call, so it relies on
                // the driver filling that block in READING_MODE.
                KeyData.command = SMARTKEY.SK_COMMANDS.READING_MODE;
                SMARTKEY.SKEYLINK.smartlink(ref KeyData);
                if ((KeyData.status) != SMARTKEY.SK_NET_ERRORS.ST_OK)
                {
                    return (false);
                }
                bool tReturn = false;
                if (KeyData.data[nPos] == nVersion)
                {
                    tReturn = true;
                }
                //eseguo chiusura
                //ridefinisco Label in caso di errori
                for (nKeyCount = 0; nKeyCount < csSLabel.Length; nKeyCount++)
                {
                    KeyData.label[nKeyCount] = (byte)csSLabel[nKeyCount];
                }

                // The result is already fixed here, so the close call does not change what is
                // returned.
                KeyData.net_command = SMARTKEY.SK_NET_COMMANDS.NET_KEY_CLOSE;
                SMARTKEY.SKEYLINK.smartlink(ref KeyData);

                return (tReturn);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
