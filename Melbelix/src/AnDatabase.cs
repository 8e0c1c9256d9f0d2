/*
 * Reads and writes extended entity data (XData) on AutoCAD objects as key|value strings. In a
 * buffer, a 1001 entry names a registered application and the 1000 string entries after it carry
 * the pairs. The private RB_ helpers scan, append to and rebuild a ResultBuffer, while SetXData
 * and GetXData add the document handling around them. Each public method first returns if
 * Program.AnDocument reports the document destroyed, then locks the active document, works inside
 * one transaction and releases the lock in a finally block. Key lookups scan the whole buffer, not
 * only the entries after the given application name.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using System.Windows.Forms;

namespace Melbelix
{
    class AnDatabase
    {
        /// <summary>
        /// evente che esegue un append  XData 
        /// </summary>
        public void SETXDATAIT()
        {
            if (Program.AnDocument.DocumentDestroyed == true)
                return;
            Document doc = Program.AnDocument.ActiveDocument;
            // The lock is taken before the prompt and released in finally, so every return path,
            // the cancelled prompt included, unlocks the document.
            DocumentLock loc = doc.LockDocument();
            try
            {
                Editor editor = Program.AnDocument.ActiveEditor;
                PromptPointOptions ppo = new PromptPointOptions("\nEnter circle Center Point:");
                PromptPointResult ppr = editor.GetPoint(ppo);
                if (ppr.Status != PromptStatus.OK)
                    return;
                Database db = Program.AnDocument.ActiveDatabase;
                ObjectId blockTableId = db.BlockTableId;
                try
                {
                    using (Transaction tr = db.TransactionManager.StartTransaction())
                    {
                        // Create a circle at the selected point with a radius of 5
                        BlockTable blockTable = (BlockTable)tr.GetObject(blockTableId, OpenMode.ForRead);
                        ObjectId modelSpaceId = blockTable[BlockTableRecord.ModelSpace];
                        // Model space is opened for write because AppendEntity changes it.
                        BlockTableRecord blockTableRecord = (BlockTableRecord)tr.GetObject(modelSpaceId, OpenMode.ForWrite);
                        Circle circle = new Circle();
                        circle.Center = ppr.Value;
                        circle.Radius = 5;
                        blockTableRecord.AppendEntity(circle);
                        // This ties the new circle to the transaction, so it is committed or
                        // discarded together with it.
                        tr.AddNewlyCreatedDBObject(circle, true);
                        // Open the Registered Applications table for write
                        RegAppTable acRegAppTbl;
                        acRegAppTbl = (RegAppTable)tr.GetObject(db.RegAppTableId, OpenMode.ForWrite, false);
                        // Create a Registered Applications table record
                        // and set its properties
                        if (!acRegAppTbl.Has("MyApp"))
                        {
                            RegAppTableRecord acRegAppTblRec;
                            acRegAppTblRec = new RegAppTableRecord();
                            acRegAppTblRec.Name = "MyApp";
                            // Add the new Registered Applications table record to
                            // the table and the transaction
                            acRegAppTbl.Add(acRegAppTblRec);
                            tr.AddNewlyCreatedDBObject(acRegAppTblRec, true);
                        }
                        // XData is assigned only after the registration above, because AutoCAD
                        // rejects XData whose application name is not registered.
                        circle.XData =
                          new ResultBuffer(
                            new TypedValue(
                              (int)DxfCode.ExtendedDataRegAppName, "MYAPP"
                      ),
                            new TypedValue(
                              (int)DxfCode.ExtendedDataAsciiString,
                            "MYSTRING1")
                          );

                        tr.Commit();
                    }
                }
                catch (System.Exception)
                {
                    return;
                }
            }
            finally
            {
                loc.Dispose();
            }
        }
        /// <summary>
        /// verifica se esiste l'applicazione cAPP
        /// </summary>
        /// <param name="rb">buffer</param>
        /// <param name="csApp">applicazione da verificare</param>
        bool RB_ExistApp(ResultBuffer rb, string csApp)
        {
            foreach (TypedValue vInfo in rb)
            {
                string csIndex = vInfo.TypeCode.ToString();
                string csValue = vInfo.Value.ToString();

                if (csIndex == "1001" && csValue == csApp)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Verifica se esiste la il dato INFO
        /// </summary>
        /// <param name="rb">buffer</param>
        /// <param name="csKey">chiave da verificare</param>
        bool RB_ExistData(ResultBuffer rb, string csKey, out string csValue)
        {
            string recKey;
            foreach (TypedValue vInfo in rb)
            {
                string csIndex = vInfo.TypeCode.ToString();
                string csValue1 = vInfo.Value.ToString();
                recKey = csValue1.Split('|')[0];

                if (csIndex == "1000" && recKey == csKey)
                {
                    csValue = csValue1.Split('|')[1];
                    return true;
                }
            }
            csValue = "";
            return false;
        }
        /// <summary>
        /// Restituisce il primo dato INFO
        /// </summary>
        /// <param name="rb">buffer</param>
        bool RB_ExistData(ResultBuffer rb, out string csValue)
        {
            string recKey;
            foreach (TypedValue vInfo in rb)
            {
                string csIndex = vInfo.TypeCode.ToString();
                string csValue1 = vInfo.Value.ToString();
                recKey = csValue1.Split('|')[0];
                if (csIndex == "1000")
                {
                    csValue = csValue1.Contains("|") ? csValue1.Split('|')[1] : csValue1;
                    return true;
                }
            }
            csValue = "";
            return false;
        }

        /// <summary>
        /// inserisce un nuovo dato INFO nel buffer
        /// </summary>
        /// <param name="rb">buffer</param>
        /// <param name="csKey">chiave</param>
        /// <param name="csValue">valore</param>
        bool RB_AddData(ResultBuffer rb, string csKey, string csValue)
        {
            rb.Add(new TypedValue(
                              (int)DxfCode.ExtendedDataAsciiString,
                            csKey + "|" + csValue));
            return true;
        }

        /// <summary>
        /// Modifica il dato INFO nel buffer.
        /// </summary>
        /// <param name="rb">buffer</param>
        /// <param name="csKey">chiave</param>
        /// <param name="csValue">valore</param>
        bool RB_ReplaceData(DBObject cEntity, ResultBuffer rb, string csKey, string csValue)
        {
            string recKey;
            System.Collections.ArrayList array = new System.Collections.ArrayList();
            array.AddRange(rb.AsArray());
            // This count still holds for the rebuild, because one entry is removed and one is
            // inserted.
            int nIndex = array.Count;
            for (int i = 0; i < nIndex; i++)
            {
                TypedValue vInfo = (TypedValue)array[i];
                string csIndex = vInfo.TypeCode.ToString();
                string csValue1 = vInfo.Value.ToString();
                recKey = csValue1.Split('|')[0];

                if (csIndex == "1000" && recKey == csKey)
                {
                    array.RemoveAt(i);
                    // The entry goes to the end of its own application's group, before the next
                    // application name.
                    int nPos = i;
                    while (nPos < array.Count && ((TypedValue)array[nPos]).TypeCode != (int)DxfCode.ExtendedDataRegAppName)
                        nPos++;
                    array.Insert(nPos, new TypedValue(
                              (int)DxfCode.ExtendedDataAsciiString,
                            csKey + "|" + csValue));

                    // The caller's buffer is disposed here, so it must not be used after a
                    // successful call, and cEntity must be open for write.
                    rb.Dispose();
                    rb = new ResultBuffer();
                    // Reusing i is harmless, because the method returns right after this loop.
                    for (i = 0; i < nIndex; i++)
                    {
                        TypedValue rbValue = (TypedValue)array[i];
                        rb.Add(rbValue);
                    }
                    cEntity.XData = rb;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// inserisce extended data xdata per un membro l'utente deve inserice appname cApp
        /// </summary>
        /// <param name="cObj">objectid</param>
        /// <param name="csApp">nome appname</param>
        /// <param name="csKey">chiave</param>
        /// <param name="csData">dato</param>
        public bool SetXData(ObjectId cObj, string csApp, string csKey, string csData)
        {
            if (Program.AnDocument.DocumentDestroyed == true)
                return false;
            if (!cObj.IsValid || cObj.IsErased)
                return false;
            Document doc = Program.AnDocument.ActiveDocument;
            DocumentLock loc = doc.LockDocument();
            try
            {
                Database acDB = Program.AnDocument.ActiveDatabase; // AutoCAD data base
                using (Transaction treansetto = acDB.TransactionManager.StartTransaction())
                {
                    try
                    {
                        DBObject indannot = treansetto.GetObject(cObj, OpenMode.ForWrite);
                        // Open the Registered Applications table for write
                        RegAppTable acRegAppTbl;
                        // The application must be registered before XData naming it is assigned,
                        // so the record is added first and committed with the same transaction.
                        acRegAppTbl = (RegAppTable)treansetto.GetObject(acDB.RegAppTableId, OpenMode.ForWrite, false);
                        if (!acRegAppTbl.Has(csApp))
                        {
                            // Check to see if the Registered Applications table record
                            // for the custom app exists and add if necessary
                            RegAppTableRecord acRegAppTblRec;
                            acRegAppTblRec = new RegAppTableRecord();
                            acRegAppTblRec.Name = csApp;
                            acRegAppTbl.Add(acRegAppTblRec);
                            treansetto.AddNewlyCreatedDBObject(acRegAppTblRec, true);
                        }
                        if (indannot.XData == null)
                        {
                            ResultBuffer rb1 = new ResultBuffer(new TypedValue(
                                  (int)DxfCode.ExtendedDataRegAppName,
                                  csApp),
                                    new TypedValue(
                                  (int)DxfCode.ExtendedDataAsciiString,
                                  csKey + "|" + csData));
                            indannot.XData = rb1;
                        }
                        else if (indannot.XData.ToString().Equals("((1001,AcAecLayerStandard)(1000,)(1000,))"))
                        {
                            ResultBuffer rb1 = new ResultBuffer(new TypedValue(
                                  (int)DxfCode.ExtendedDataRegAppName,
                                  csApp),
                                    new TypedValue(
                                  (int)DxfCode.ExtendedDataAsciiString,
                                  csKey + "|" + csData));
                            indannot.XData = rb1;
                        }
                        else
                        {
                            ResultBuffer rbOBJ = indannot.XData;
                            //verifico se esiste la chiave
                            string csKeyW;
                            // The key is searched in the whole buffer, so a match under any
                            // application is replaced within that application's group.
                            if (!RB_ExistData(rbOBJ, csKey, out csKeyW))
                            {
                                if (!RB_ExistApp(rbOBJ, csApp))
                                    rbOBJ.Add(new TypedValue((int)DxfCode.ExtendedDataRegAppName, csApp));
                                RB_AddData(rbOBJ, csKey, csData);
                                // Assigning the buffer back is what stores the change on the
                                // object.
                                indannot.XData = rbOBJ;
                            }
                            else //modifico i dati
                            {
                                RB_ReplaceData(indannot, rbOBJ, csKey, csData);
                            }
                        }
                        treansetto.Commit();
                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show(ex.ToString());
                        Editor editor = Program.AnDocument.ActiveEditor;
                        editor.WriteMessage(
        "Unexpected Error: " + ex.ToString());
                        return false;
                    }
                }
            }
            finally
            {
                loc.Dispose();

            }
            return true;
        }
        /// <summary>
        /// paramento in uscita
        /// </summary>
        /// <param name="csData">dati trovati</param>
        public bool GetXData(ObjectId cObj, string csApp, string csKey, out string csData)
        {
            csData = "";
            if (Program.AnDocument.DocumentDestroyed == true)
                return false;
            if (!cObj.IsValid || cObj.IsErased)
                return false;
            Document doc = Program.AnDocument.ActiveDocument;
            DocumentLock loc = doc.LockDocument();
            try
            {
                Database acDB = Program.AnDocument.ActiveDatabase; // AutoCAD data base
                using (Transaction treansetto = acDB.TransactionManager.StartTransaction())
                {
                    try
                    {
                        DBObject indannot = treansetto.GetObject(cObj, OpenMode.ForRead);
                        ResultBuffer rbOBJ = indannot.XData;
                        if (rbOBJ != null)
                        {
                            // verifico se esiste l'applicazione
                            foreach (TypedValue rb in rbOBJ)
                            {
                                string csIndex = rb.TypeCode.ToString();
                                csData = rb.Value.ToString();
                                // The first matching application name ends the scan, whether or
                                // not the key is then found.
                                if (csIndex == "1001" && csData == csApp)
                                {
                                    //verifico se esiste la chiave
                                    if (RB_ExistData(rbOBJ, csKey, out csData))
                                        return true;
                                    else
                                        return false;
                                }
                            }
                        }
                        treansetto.Commit();
                        return false;
                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show(ex.ToString());
                        Editor editor = Program.AnDocument.ActiveEditor;
                        editor.WriteMessage(
        "Unexpected Error: " + ex.ToString());
                        return false;
                    }
                }
            }
            finally
            {
                loc.Dispose();

            }
        }
        /// <summary>
        /// paramento in uscita
        /// </summary>
        /// <param name="csData">dati trovati</param>
        public bool GetXData(ObjectId cObj, string csApp, out string csData)
        {
            csData = "";
            if (Program.AnDocument.DocumentDestroyed == true)
                return false;
            if (!cObj.IsValid || cObj.IsErased)
                return false;
            Document doc = Program.AnDocument.ActiveDocument;
            DocumentLock loc = doc.LockDocument();
            try
            {
                Database acDB = Program.AnDocument.ActiveDatabase; // AutoCAD data base
                using (Transaction treansetto = acDB.TransactionManager.StartTransaction())
                {
                    try
                    {
                        DBObject indannot = treansetto.GetObject(cObj, OpenMode.ForRead);
                        ResultBuffer rbOBJ = indannot.XData;
                        if (rbOBJ != null)
                        {
                            // verifico se esiste l'applicazione
                            foreach (TypedValue rb in rbOBJ)
                            {
                                string csIndex = rb.TypeCode.ToString();
                                csData = rb.Value.ToString();
                                if (csIndex == "1001" && csData == csApp)
                                {
                                    //verifico se esiste la chiave
                                    if (RB_ExistData(rbOBJ, out csData))
                                        return true;
                                    else
                                        return false;
                                }
                            }
                        }
                        treansetto.Commit();
                        return false;
                    }
                    catch (System.Exception ex)
                    {
                        MessageBox.Show(ex.ToString());
                        Editor editor = Program.AnDocument.ActiveEditor;
                        editor.WriteMessage(
        "Unexpected Error: " + ex.ToString());
                        return false;
                    }
                }
            }
            finally
            {
                loc.Dispose();

            }
        }
    }
}
