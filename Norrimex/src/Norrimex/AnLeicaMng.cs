/*
 * Builds a reply from a Leica instrument one chunk at a time and steps through a three-stage
 * exchange tracked by nStato. The caller keeps nStato and the csDataCorr buffer between calls. At
 * stage 0 or 1, each complete line triggers the next command, and at stage 2 the line is parsed
 * into the measurement.
 */
using System.Linq;
using DalneRex;
using System;
using Norrimex.LanguageRes;

namespace Norrimex
{    
    class AnLeicaMng
    {               
        public static AnErrorCode LeicaFlexDataReceivedMng(string data, ref string csDataCorr, ref int nStato)
        {
            csDataCorr += data;
            if (!csDataCorr.Contains("\n")) //si aspetta di ricevere tutti i dati
                return AnErrorCode.OK;            
            if (nStato == 0)
            {//abilita comandi remoto
                Program.ComunicationPortManager.SerialPortManager.SendData("%R1Q,2008,1:1,1" + "\r\n");
            }
            else if (nStato == 1)
            {//richiesta misura
                Program.ComunicationPortManager.SerialPortManager.SendData("%R1Q,2108,2:3000,2" + "\r\n");
            }
            else if (nStato == 2)
            {//restituisce i dati
                string[] sp = csDataCorr.Split(',');
                // At least six comma-separated fields are needed; on ERROR the buffer and the
                // stage are left unchanged.
                if (sp.Length < 6) //ERRORE nei dati ricevuti.
                    return AnErrorCode.ERROR;
                double dVal1 = AnUtility.ConvertToDouble(sp[3]);
                dVal1 = dVal1 * 63.66197724;
                double dVal2 = AnUtility.ConvertToDouble(sp[4]);
                dVal2 = dVal2 * 63.66197724;
                double dVal3 = AnUtility.ConvertToDouble(sp[5]);
                // The buffer is replaced with three values at three decimals each; for example, a
                // sixth field of 12.3456 becomes 12.346.
                csDataCorr = dVal1.ToString("f3") + "," + dVal2.ToString("f3") + "," + dVal3.ToString("f3");
                return AnErrorCode.COMPLETED;
            }
            // Stages 0 and 1, and any value above 2, end here: the line is discarded and the stage
            // advances by one.
            csDataCorr = "";
            nStato++;
            return AnErrorCode.OK;
        }
    }
}
