/*
 * Stores the application's per-drawing state as extended data on named blocks of the active
 * drawing, and keeps an in-memory undo history for each database. Every stored value goes through
 * the SetXData/GetXData wrappers, which pass to Program.PromptMng under the application name
 * AnCommon.AppXDataName and a string key. Most values live on the single block
 * AnCommon.AppBlockName, while the Pregeo text is split across numbered blocks AppBlockName_0,
 * AppBlockName_1 and so on. Lists are flattened into one string with '@' ending each record and
 * '$' or '?' between fields, and are read back by splitting on the same characters. Undo marks are
 * engine stream snapshots held in a static Hashtable keyed by database id, at most 20 per
 * database.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Colors;
using System.Collections;
using Autodesk.AutoCAD.ApplicationServices;

namespace Norrimex
{
    class AnDatabase
    {
        #region private member
        /// <summary>
        /// Maps a database id (long) to a List&lt;List&lt;string&gt;&gt;, where each inner list is
        /// one snapshot taken by EngineMng.StreamRead. Being static, the table is shared by every
        /// AnDatabase instance and spans every open drawing.
        /// </summary>
        static Hashtable m_htUndoMark = new Hashtable();
        #endregion

        #region public member
        /// <summary>
        /// The setter replaces the whole table, which drops the undo history of every database at
        /// once.
        /// </summary>
        public static Hashtable HtUndoMark
        {
            get
            {
                return AnDatabase.m_htUndoMark;
            }
            set
            {
                AnDatabase.m_htUndoMark = value;
            }
        }
        /// <summary>
        /// Overload without a transaction: the value goes to PromptMng, which handles the storage
        /// itself, and its success flag is returned unchanged.
        /// </summary>
        public bool SetXData(long cId, string csApp, string csKey, string csData)
        {
            bool bRet;

            bRet = Program.PromptMng.SetXData(cId, csApp, csKey, csData);
            return bRet;
        }

        /// <summary>
        /// csData starts empty; whatever PromptMng assigns to its out parameter replaces it.
        /// </summary>
        public bool GetXData(long nId, string csApp, string csKey, out string csData)
        {
            bool bRet;

            csData = "";
            bRet = Program.PromptMng.GetXData(nId, csApp, csKey, out csData);
            return bRet;
        }
        /// <summary>
        /// Overload that works inside the caller's transaction and database, so that several writes
        /// are committed or dropped together, as SavePregeoFileInDocument needs.
        /// </summary>
        public bool SetXData(long cId, string csApp, string csKey, string csData, Transaction tr, Database db)
        {
            bool bRet;

            bRet = Program.PromptMng.SetXData(cId, csApp, csKey, csData,tr,db);
            return bRet;
        }

        /// <summary>
        /// Reads through the caller's open transaction; used by the Pregeo load and save loops,
        /// which run inside one transaction.
        /// </summary>
        public bool GetXData(long nId, string csApp, string csKey, Transaction tr, out string csData)
        {
            bool bRet;

            csData = "";
            bRet = Program.PromptMng.GetXData(nId, csApp, csKey, tr, out csData);

            return bRet;
        }
        /// <summary>
        /// Clear XData AppName but don't remove the application from database
        /// </summary>
        public void Clear()
        {
            // Writes an empty value for each stored item and sets the libretto state back to "I".
            // Because GetAdattaPoints treats an empty string as absent, IsDocumentLocked reads
            // false afterwards. SetAdattaPointsEsl also redraws, so clearing redraws an empty set
            // of excluded points.
            this.SetAdattaPoints(new List<AnGlobalPoint>());
            this.SetAdattaPointsEsl(new System.Collections.ObjectModel.ObservableCollection<AnGlobalPoint>());
            this.SetAEstrattoName("");
            this.SetLibrettoName("");
            this.SetStatoLibretto("I");
        } // Clear
        /// <summary>
        /// Clear all Adatta point
        /// </summary>
        public void ClearAdattaPoints()
        {
            // Same two writes as Clear, but the estratto and libretto names and the libretto state
            // are kept.
            SetAdattaPoints(new List<AnGlobalPoint>());
            SetAdattaPointsEsl(new System.Collections.ObjectModel.ObservableCollection<AnGlobalPoint>());
        } // ClearAdattaPoints
        /// <summary>
        /// Rebuilds the Pregeo lines from the numbered blocks AppBlockName_0, _1, and so on,
        /// reading them in order within one transaction. It stops at the first block whose
        /// AN_PREGEO_DOC value is missing or empty. It returns false when there is no active
        /// document, when a block cannot be obtained, or when no line was collected.
        /// </summary>
        public bool LoadPregeoFileFromDocument(out List<string> cLinesList)
        {
            string cData;
            cLinesList = new List<string>();
            Document doc;
            doc = Program.PromptMng.ActiveDocument;
            if (doc == null)
            {
                return false;
            }
            // The document lock and one transaction cover the whole scan; an early return disposes
            // the transaction without committing it.
            using (DocumentLock docLock = doc.LockDocument())
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                int i = 0;
                using (tr)
                {
                    Database db = doc.Database;
                    long nId;
                    // This loop ends only through the break statements below or the return on a
                    // block failure.
                    while (true)
                    {
                        if (!Program.PromptMng.CreateOrGetBlock(AnCommon.AppBlockName + "_" + i.ToString(), tr, db, out nId))
                        {
                            return false;
                        }
                        cData = "";
                        if (!Program.Database.GetXData(nId, AnCommon.AppXDataName, "AN_PREGEO_DOC", tr, out cData))
                            break;
                        if (string.IsNullOrEmpty(cData))
                            break;
                        string[] cElement;
                        // Each chunk holds up to ten lines, each ended by '@' (see
                        // SavePregeoFileInDocument), so the trailing empty piece is skipped.
                        cElement = cData.Split('@');
                        foreach (string cData1 in cElement)
                        {
                            if (!string.IsNullOrEmpty(cData1))
                            {
                                string cLines;
                                // Undoes the save-time escaping in reverse order: '$' back to '|',
                                // then '£' back to '@'. For example, stored "A$B£C" becomes
                                // "A|B@C".
                                cLines = cData1.Replace(@"$", @"|");
                                cLines = cLines.Replace(@"£", @"@");
                                cLinesList.Add(cLines);
                            }
                        }
                        i++;
                    }
                    tr.Commit();
                }
            }
            // A scan that found blocks but no non-empty line still reports failure.
            if (cLinesList.Count == 0)
            {
                return false;
            }
            return true;
        } // LoadPregeoFileFromDocument
        public void SavePregeoFileInDocument(List<string> cLinesList)
        {
            long nId;
            int i;
            string cData;
            i = 0;
            Document doc;
            doc = Program.PromptMng.ActiveDocument;
            using (DocumentLock docLock = doc.LockDocument())
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                using (tr)
                {
                    Database db = doc.Database;
                    // The blanking pass stops at the first index where the block cannot be
                    // obtained or GetXData reports failure.
                    while (Program.PromptMng.CreateOrGetBlock(AnCommon.AppBlockName + "_" + i.ToString(), tr, db, out nId))
                    {
                        if (!this.GetXData(nId, AnCommon.AppXDataName, "AN_PREGEO_DOC",tr, out cData))
                            break;
                        this.SetXData(nId, AnCommon.AppXDataName, "AN_PREGEO_DOC", "", tr, db);
                        i++;
                    }

                    // The write pass starts again from block index 0.
                    i = 0;
                    cData = "";
                    for (int p = 1; p <= cLinesList.Count; p++)
                    {
                        // '|' and '@' inside a line are replaced with '$' and '£', and each line
                        // is ended with '@'. That leaves '@' as the only line separator, which the
                        // loader splits on.
                        cData += cLinesList[p - 1].Replace(@"|", @"$").Replace(@"@", @"£") + "@";
                        // p counts from 1, so p % 10 == 0 after every tenth line; the pending
                        // chunk is then flushed to block i.
                        if ((p % 10) == 0)
                        {
                            Program.PromptMng.CreateOrGetBlock(AnCommon.AppBlockName + "_" + i.ToString(), tr, db, out nId);
                            this.SetXData(nId, AnCommon.AppXDataName, "AN_PREGEO_DOC", cData, tr, db);
                            cData = "";
                            i++;
                        }
                    }
                    // Writes the partial last chunk. When the count is a multiple of ten nothing
                    // is pending. An empty list writes nothing, so a later load returns false.
                    if ((cLinesList.Count % 10) != 0)
                    {
                        Program.PromptMng.CreateOrGetBlock(AnCommon.AppBlockName + "_" + i.ToString(), tr, db, out nId);
                        this.SetXData(nId, AnCommon.AppXDataName, "AN_PREGEO_DOC", cData, tr, db);
                    }
                    tr.Commit();
                }
            }
        } // SavePregeoFileInDocument

        /// <summary>
        /// Copies each property stored on the main block into the user settings. A key that
        /// GetXData reports missing leaves that setting unchanged. Flags are true only for "1",
        /// numbers go through AnUtility.ConvertToDouble, and the settings are then saved and pushed
        /// to the program with Program.InitProperty.
        /// </summary>
        public void LoadPropertyFromDocument()
        {
            long nId;
            Program.PromptMng.CreateOrGetBlock(AnCommon.AppBlockName, out nId);
            string cData;
            if (this.GetXData(nId, AnCommon.AppXDataName, "AN_PROPERTY_ISDISLIVELLO", out cData))
            {
                // Any stored value other than "1", including "0" or "", sets the flag to false.
                if (cData == "1")
                {
                    Properties.Settings.Default.IsDislivello = true;
                }
                else
                {
                    Properties.Settings.Default.IsDislivello = false;
                }
            }
            if (this.GetXData(nId, AnCommon.AppXDataName, "AN_PROPERTY_ISPIANOQUOT", out cData))
            {
                if (cData == "1")
                {
                    Properties.Settings.Default.IsElabPianoQ = true;
                }
                else
                {
                    Properties.Settings.Default.IsElabPianoQ = false;
                }
            }
            if (this.GetXData(nId, AnCommon.AppXDataName, "AN_PROPERTY_CAPOSALDO", out cData))
            {
                Properties.Settings.Default.Caposaldo = cData;
            }
            if (this.GetXData(nId, AnCommon.AppXDataName, "AN_PROPERTY_CAPOSALDOQUOTA", out cData))
            {
                Properties.Settings.Default.QuotaCaposaldo = AnUtility.ConvertToDouble(cData);
            }

            if (this.GetXData(nId, AnCommon.AppXDataName, "AN_PROPERTY_ROTOFID", out cData))
            {
                if (cData == "1")
                {
                    Properties.Settings.Default.RototraslaFiduciali = true;
                }
                else
                {
                    Properties.Settings.Default.RototraslaFiduciali = false;
                }
            }
            if (this.GetXData(nId, AnCommon.AppXDataName, "AN_PROPERTY_STAZIONICERCHI", out cData))
            {
                Properties.Settings.Default.RadiusCerchiStazioni = AnUtility.ConvertToDouble(cData);
            }

            if (this.GetXData(nId, AnCommon.AppXDataName, "AN_PROPERTY_STAZIONITESTI", out cData))
            {
                Properties.Settings.Default.HeightTestiStazioni = AnUtility.ConvertToDouble(cData);
            }

            if (this.GetXData(nId, AnCommon.AppXDataName, "AN_PROPERTY_PUNTICERCHI", out cData))
            {
                Properties.Settings.Default.RadiusCerchiPunti = AnUtility.ConvertToDouble(cData);
            }

            if (this.GetXData(nId, AnCommon.AppXDataName, "AN_PROPERTY_PUNTITESTI", out cData))
            {
                Properties.Settings.Default.HeightTestiPunti = AnUtility.ConvertToDouble(cData);
            }


            if (this.GetXData(nId, AnCommon.AppXDataName, "AN_PROPERTY_PFCERCHI", out cData))
            {
                Properties.Settings.Default.RadiusCerchiPF = AnUtility.ConvertToDouble(cData);
            }
            if (this.GetXData(nId, AnCommon.AppXDataName, "AN_PROPERTY_PFTESTI", out cData))
            {
                Properties.Settings.Default.HeightTestiPF = AnUtility.ConvertToDouble(cData);
            }
            if (this.GetXData(nId, AnCommon.AppXDataName, "AN_PROPERTY_QUOTETESTI", out cData))
            {
                Properties.Settings.Default.HeightTestiQuote = AnUtility.ConvertToDouble(cData);
            }
            if (this.GetXData(nId, AnCommon.AppXDataName, "AN_PROPERTY_ESTRATTOTESTI", out cData))
            {
                Properties.Settings.Default.HeightTestiEstratto = AnUtility.ConvertToDouble(cData);
            }
            // Settings are saved before InitProperty, so the program re-reads the values just
            // loaded.
            Properties.Settings.Default.Save();
            Program.InitProperty();
        } // LoadPropertyFromDocument

        /// <summary>
        /// Mirror of LoadPropertyFromDocument that uses the same keys. Flags are written as "1" or
        /// "0", and numbers with ToString("f2"), which rounds to two decimals in the current
        /// culture. For example, 1.256 is stored as "1.26", so finer precision is lost on a
        /// save/load round trip.
        /// </summary>
        public void SavePropertyInDocument()
        {
            long nId;
            Program.PromptMng.CreateOrGetBlock(AnCommon.AppBlockName, out nId);
            if (Properties.Settings.Default.IsDislivello)
            {
                this.SetXData(nId, AnCommon.AppXDataName, "AN_PROPERTY_ISDISLIVELLO", "1");
            }
            else
            {
                this.SetXData(nId, AnCommon.AppXDataName, "AN_PROPERTY_ISDISLIVELLO", "0");
            }
            if (Properties.Settings.Default.IsElabPianoQ)
            {
                this.SetXData(nId, AnCommon.AppXDataName, "AN_PROPERTY_ISPIANOQUOT", "1");
            }
            else
            {
                this.SetXData(nId, AnCommon.AppXDataName, "AN_PROPERTY_ISPIANOQUOT", "0");
            }
            this.SetXData(nId, AnCommon.AppXDataName, "AN_PROPERTY_CAPOSALDO", Properties.Settings.Default.Caposaldo);
            // The reference elevation is rounded to two decimals like the sizes below.
            this.SetXData(nId, AnCommon.AppXDataName, "AN_PROPERTY_CAPOSALDOQUOTA", Properties.Settings.Default.QuotaCaposaldo.ToString("f2"));

            if (Properties.Settings.Default.RototraslaFiduciali)
            {
                this.SetXData(nId, AnCommon.AppXDataName, "AN_PROPERTY_ROTOFID", "1");
            }
            else
            {
                this.SetXData(nId, AnCommon.AppXDataName, "AN_PROPERTY_ROTOFID", "0");
            }
            this.SetXData(nId, AnCommon.AppXDataName, "AN_PROPERTY_STAZIONICERCHI", Properties.Settings.Default.RadiusCerchiStazioni.ToString("f2"));
            this.SetXData(nId, AnCommon.AppXDataName, "AN_PROPERTY_STAZIONITESTI", Properties.Settings.Default.HeightTestiStazioni.ToString("f2"));
            this.SetXData(nId, AnCommon.AppXDataName, "AN_PROPERTY_PUNTICERCHI", Properties.Settings.Default.RadiusCerchiPunti.ToString("f2"));
            this.SetXData(nId, AnCommon.AppXDataName, "AN_PROPERTY_PUNTITESTI", Properties.Settings.Default.HeightTestiPunti.ToString("f2"));
            this.SetXData(nId, AnCommon.AppXDataName, "AN_PROPERTY_PFCERCHI", Properties.Settings.Default.RadiusCerchiPF.ToString("f2"));
            this.SetXData(nId, AnCommon.AppXDataName, "AN_PROPERTY_PFTESTI", Properties.Settings.Default.HeightTestiPF.ToString("f2"));
            this.SetXData(nId, AnCommon.AppXDataName, "AN_PROPERTY_QUOTETESTI", Properties.Settings.Default.HeightTestiQuote.ToString("f2"));
            this.SetXData(nId, AnCommon.AppXDataName, "AN_PROPERTY_ESTRATTOTESTI", Properties.Settings.Default.HeightTestiEstratto.ToString("f2"));
        } // SavePropertyInDocument

        /// <summary>
        /// Reads AN_POINT_NAME from the given entity. The result and csName are whatever the
        /// wrapper returns.
        /// </summary>
        public bool GetPointName(long nId, out string csName)
        {
            csName = "";
            if (Program.Database.GetXData(nId, AnCommon.AppXDataName, "AN_POINT_NAME", out csName))
            {
                return true;
            }
            return false;
        } // GetPointName
        /// <summary>
        /// this function store Point name to point object, to circle point and to text point
        /// </summary>
        public void SetPointName(long nPointId, long nCircleId, long nTextId, string csName)
        {
            // add xdata to point object
            this.SetXData(nPointId, AnCommon.AppXDataName, "AN_POINT_NAME", csName);
            // add xdata to circle object
            this.SetXData(nCircleId, AnCommon.AppXDataName, "AN_POINT_NAME", csName);
            // add xdata to text object
            this.SetXData(nTextId, AnCommon.AppXDataName, "AN_POINT_NAME", csName);
            // After all three entities are tagged with the name, only the circle is passed to
            // AddEventModifiedToEntiy.
            Program.PromptMng.AddEventModifiedToEntiy(nCircleId);
        } // SetPointName
        /// <summary>
        /// Tags the point, circle and text entities with the same AN_POINT_COMM value. Unlike
        /// SetPointName, it registers no modification handler.
        /// </summary>
        internal void SetPointComm(long nPointId, long nCircleId, long nTextId, string csComm)
        {
            // add xdata to point object
            this.SetXData(nPointId, AnCommon.AppXDataName, "AN_POINT_COMM", csComm);
            // add xdata to circle object
            this.SetXData(nCircleId, AnCommon.AppXDataName, "AN_POINT_COMM", csComm);
            // add xdata to text object
            this.SetXData(nTextId, AnCommon.AppXDataName, "AN_POINT_COMM", csComm);
        }
        /// <summary>
        /// Same three-entity tagging under AN_FIDUCIALE_NAME, again without a modification handler.
        /// </summary>
        public void SetFiducialeName(long nPointId, long nCircleId, long nTextId, string csName)
        {
            // add xdata to point object
            this.SetXData(nPointId, AnCommon.AppXDataName, "AN_FIDUCIALE_NAME", csName);
            // add xdata to circle object
            this.SetXData(nCircleId, AnCommon.AppXDataName, "AN_FIDUCIALE_NAME", csName);
            // add xdata to text object
            this.SetXData(nTextId, AnCommon.AppXDataName, "AN_FIDUCIALE_NAME", csName);

        }
        /// <summary>
        /// True exactly when GetAdattaPoints succeeds, meaning AN_ADATTA_POINTS exists and is
        /// non-empty. It does not look at any DocumentLock. A non-empty value counts even if none
        /// of its records parse into a point.
        /// </summary>
        public bool IsDocumentLocked
        {
            get
            {
                List<AnGlobalPoint> cPoints;
                if (this.GetAdattaPoints(out cPoints))
                {
                    return true;
                }
                return false;
            }
        } // IsDocumentLocked
        /// <summary>
        /// An id of -1 means there is no active database, and it reads as zero marks.
        /// </summary>
        public int GetUndoMarkCount()
        {
            long nDatabaseId;
            nDatabaseId = Program.PromptMng.GetActiveDatabaseId();
            if (nDatabaseId == -1)
            {
                return 0;
            }
            if (AnDatabase.HtUndoMark.ContainsKey(nDatabaseId))
            {
                return ((List<List<string>>)AnDatabase.HtUndoMark[nDatabaseId]).Count;
            }
            return 0;
        }
        /// <summary>
        /// Snapshots the engine with StreamRead(…, 1) and appends it to the active database's list,
        /// creating the list on first use. Once the list passes 20 entries the oldest is dropped.
        /// For example, the 21st mark removes index 0, leaving the newest 20. The palette's undo
        /// menu is then rebuilt to match.
        /// </summary>
        public void AddUndoMark()
        {
            List<List<string>> lUndoMark;
            long nDatabaseId = Program.PromptMng.GetActiveDatabaseId();
            if (AnDatabase.HtUndoMark.ContainsKey(nDatabaseId))
            {
                lUndoMark = ((List<List<string>>)AnDatabase.HtUndoMark[nDatabaseId]);
            }
            else
            {
                lUndoMark = new List<List<string>>();
                AnDatabase.HtUndoMark.Add(nDatabaseId, lUndoMark);
            }

            List<string> mm;
            Program.EngineMng.StreamRead(out mm, 1);
            lUndoMark.Add(mm);
            if (lUndoMark.Count > 20)
            {
                lUndoMark.RemoveAt(0);
            }
            AnDatabase.HtUndoMark[nDatabaseId] = lUndoMark;
            Program.m_cMainPalette.InitUndoMenu();
        } // AddUndoMark
        /// <summary>
        /// Pops the newest mark, so repeated calls step back one snapshot at a time. A popped mark
        /// is not kept anywhere, so a restored state cannot be re-applied. It returns false when
        /// the active database has no marks.
        /// </summary>
        public bool RestoreUndoMark()
        {
            long nDatabaseId = Program.PromptMng.GetActiveDatabaseId();
            if (!AnDatabase.HtUndoMark.ContainsKey(nDatabaseId))
            {
                return false;
            }
            List<List<string>> lUndoMark = (List<List<string>>)AnDatabase.HtUndoMark[nDatabaseId];
            if (lUndoMark.Count == 0)
            {
                return false;
            }
            List<string> mm = lUndoMark[lUndoMark.Count - 1];
            lUndoMark.RemoveAt(lUndoMark.Count - 1);
            AnDatabase.HtUndoMark[nDatabaseId] = lUndoMark;
            // A snapshot with more than two entries is written back to the engine. A shorter one
            // is treated as an empty state: the survey is cleared and the affine transform is
            // reset and turned off.
            if (mm.Count > 2)
            {
                Program.EngineMng.StreamWrite(mm, false, 1);
            }
            else
            {
                Program.EngineMng.Survey.Clear();
                DalneRex.Analist.AffineReset(Program.EngineMng.m_hEngine);
                DalneRex.Analist.AffineSetActive(Program.EngineMng.m_hEngine, 0);
            }
            // After either branch the libretto is redrawn and the controls are reinitialised to
            // reflect the restored engine state.
            Program.EngineMng.DrawLibretto(true, true, false);
            Program.InitializeControls();
            return true;
        } // RestoreUndoMark

        /// <summary>
        /// Splits AN_COMMENTS on '@' and skips empty pieces, including the one left by SetComments'
        /// trailing '@'. It returns false, with an empty list, when the block or value is missing
        /// or the value is empty.
        /// </summary>
        public bool GetComments(out List<string> cComments)
        {
            cComments = new List<string>();
            long nId;
            if (!Program.PromptMng.CreateOrGetBlock(AnCommon.AppBlockName, out nId))
            {
                return false; 
            }
            string cData;
            if (!Program.Database.GetXData(nId, AnCommon.AppXDataName, "AN_COMMENTS", out cData))
            {
                return false;
            }
            if (string.IsNullOrEmpty(cData))
            {
                return false;
            }
            string[] cElement;
            cElement = cData.Split('@');
            foreach (string cData1 in cElement)
            {
                if (!string.IsNullOrEmpty(cData1))
                {
                    cComments.Add(cData1);
                }
            }
            return true;
        } // GetComments
        /// <summary>
        /// Uses exact, case-sensitive comparison; a duplicate leaves the stored list untouched. If
        /// GetComments fails the list starts empty, so the new comment becomes the only entry.
        /// </summary>
        public void AddComment(string csComment)
        {
            List<string> cCommList;
            GetComments(out cCommList);
            bool bDup;
            bDup = false;
            for (int i = 0; i < cCommList.Count; i++)
            {
                if (cCommList[i] == csComment)
                {
                    bDup = true;
                    break;
                }
            }
            if (bDup)
            {
                return;
            }
            cCommList.Add(csComment);
            SetComments(cCommList);
        } // AddComment
        /// <summary>
        /// Joins the comments, each ended by '@'. A comment containing '@' therefore comes back
        /// from GetComments as several comments. An empty list stores "", which GetComments reports
        /// as false.
        /// </summary>
        public void SetComments(List<string> cComments)
        {
            string cData;
            cData = "";
            foreach (string mm in cComments)
            {
                cData += mm + "@";
            }
            long nId;
            Program.PromptMng.CreateOrGetBlock(AnCommon.AppBlockName, out nId);
            this.SetXData(nId, AnCommon.AppXDataName, "AN_COMMENTS", cData);
        } // SetComments

        /// <summary>
        /// Each record has the form "name$X$Y". A record that does not split into exactly three
        /// parts, such as the empty piece after the last '@', is skipped. Z is always set to 0.0.
        /// The result is true whenever the stored string is non-empty, even if no record parsed.
        /// </summary>
        public bool GetAdattaPoints(out List<AnGlobalPoint> cPoints)
        {
            cPoints = new List<AnGlobalPoint>();
            long nId;
            if (!Program.PromptMng.CreateOrGetBlock(AnCommon.AppBlockName, out nId))
            {
                return false; 
            }
            string cData;
            if (!Program.Database.GetXData(nId, AnCommon.AppXDataName, "AN_ADATTA_POINTS", out cData))
            {
                return false;
            }
            if (string.IsNullOrEmpty(cData))
            {
                return false;
            }
            string[] cElement;
            cElement = cData.Split('@');
            foreach (string cPnt in cElement)
            {
                string[] cPart;
                cPart = cPnt.Split('$');
                if (cPart.Length == 3)
                {
                    AnGlobalPoint cPntNew;
                    cPntNew = new AnGlobalPoint(cPart[0],"");
                    double dRe;
                    double dIm;
                    dRe = AnUtility.ConvertToDouble(cPart[1]);
                    dIm= AnUtility.ConvertToDouble(cPart[2]);
                    cPntNew.Position = new DalneRex.AnPoint3d(dRe, dIm,0.0);
                    cPoints.Add(cPntNew);
                }
            }
            return true;
        } // GetAdattaPoints
        /// <summary>
        /// Writes "Nome$X$Y@" for each point, using default double formatting and dropping Z. For
        /// example, point "P1" at (10.5, 3) becomes "P1$10.5$3@". A name containing '$' or '@'
        /// would split wrongly when read back.
        /// </summary>
        public void SetAdattaPoints(List<AnGlobalPoint> cPoints)
        {
            string cData;
            cData = "";
            foreach (AnGlobalPoint cPnt in cPoints)
            {
                cData += (string.Format("{0}${1}${2}@", cPnt.Nome, cPnt.Position.X.ToString(), cPnt.Position.Y.ToString()));
            }
            long nId;
            Program.PromptMng.CreateOrGetBlock(AnCommon.AppBlockName, out nId);
            this.SetXData(nId, AnCommon.AppXDataName, "AN_ADATTA_POINTS", cData);
        } // SetAdattaPoints
        /// <summary>
        /// Adds or replaces by Nome: a point with a matching name replaces the first match in
        /// place, keeping the list order; otherwise the point is appended. The whole list is then
        /// rewritten.
        /// </summary>
        public void AddAdattaPoint(AnGlobalPoint cPnt)
        {
            List<AnGlobalPoint> cPoints = new List<AnGlobalPoint>();
            GetAdattaPoints(out cPoints);
            bool bDup = false;
            for (int i = 0; i < cPoints.Count; i++)
            {
                if (cPoints[i].Nome == cPnt.Nome)
                {
                    cPoints[i] = cPnt;
                    bDup = true;
                    break;
                }
            }
            if (!bDup)
            {
                cPoints.Add(cPnt);
            }
            SetAdattaPoints(cPoints);
        }

        /// <summary>
        /// Removes the first excluded point whose Nome matches. If none matches, nothing is written
        /// and no redraw occurs. The loop breaks right after Remove because the collection has just
        /// changed under the index.
        /// </summary>
        public void RemoveAdattapointEscl(AnGlobalPoint cPnt)
        {
            System.Collections.ObjectModel.ObservableCollection<AnGlobalPoint> cPoints = new System.Collections.ObjectModel.ObservableCollection<AnGlobalPoint>();
            GetAdattaPointsEsl(out cPoints);
            bool bDup = false;
            for (int i = 0; i < cPoints.Count; i++)
            {
                AnGlobalPoint p = cPoints[i];
                if (p.Nome == cPnt.Nome)
                {
                    cPoints.Remove(p);
                    bDup = true;
                    break;
                }
            }
            if (!bDup)
            {
                return;
            }

            SetAdattaPointsEsl(cPoints);
        }
            /// <summary>
            /// Only names are stored for excluded points, so each restored AnGlobalPoint carries
            /// just its Nome. Empty pieces between or after '@' are skipped, and an empty stored
            /// value returns false.
            /// </summary>
            public bool GetAdattaPointsEsl(out System.Collections.ObjectModel.ObservableCollection<AnGlobalPoint> cPoints)
        {
            cPoints = new System.Collections.ObjectModel.ObservableCollection<AnGlobalPoint>();
            long nId;
            if (!Program.PromptMng.CreateOrGetBlock(AnCommon.AppBlockName, out nId))
            {
                return false;
            }
            string cData;
            if (!Program.Database.GetXData(nId, AnCommon.AppXDataName, "AN_ADATTA_ESCLPOINTS", out cData))
            {
                return false;
            }
            if (string.IsNullOrEmpty(cData))
            {
                return false;
            }
            string[] cElement;
            cElement = cData.Split('@');
            foreach (string cPnt in cElement)
            {
                if (!string.IsNullOrEmpty(cPnt))
                {
                    AnGlobalPoint cPntNew;
                    cPntNew = new AnGlobalPoint(cPnt, "");
                    cPoints.Add(cPntNew);
                }
                
            }
            return true;
        } // GetAdattaPointsEsl
        /// <summary>
        /// Stores the names, each ended by '@', and then redraws the excluded points. Every write,
        /// including the one from Clear, refreshes the drawing.
        /// </summary>
        public void SetAdattaPointsEsl(System.Collections.ObjectModel.ObservableCollection<AnGlobalPoint> cPoints)
        {
            string cData;
            cData = "";
            foreach (AnGlobalPoint cPnt in cPoints)
            {
                cData += (string.Format("{0}@", cPnt.Nome));
            }
            long nId;
            Program.PromptMng.CreateOrGetBlock(AnCommon.AppBlockName, out nId);
            this.SetXData(nId, AnCommon.AppXDataName, "AN_ADATTA_ESCLPOINTS", cData);
            Program.EngineMng.DrawAdattaPointsEscl(cPoints);
        } // SetAdattaPointsEsl
        /// <summary>
        /// An empty stored name counts as absent, so after Clear writes "" this returns false.
        /// </summary>
        public bool GetEstrattoName(out string csName)
        {
            csName = "";
            long nId;
            if (!Program.PromptMng.CreateOrGetBlock(AnCommon.AppBlockName, out nId))
            {
                return false;
            }
            string cData;
            if (!Program.Database.GetXData(nId, AnCommon.AppXDataName, "AN_ESTRATTO_NAME", out cData))
            {
                return false;
            }
            if (string.IsNullOrEmpty(cData))
            {
                return false;
            }
            csName = cData;
            return true;

        } // GetEstrattoName
        /// <summary>
        /// Writes AN_LIBRETTO_NAME; Clear calls it with "".
        /// </summary>
        public void SetLibrettoName(string csName)
        {
            long nId;
            Program.PromptMng.CreateOrGetBlock(AnCommon.AppBlockName, out nId);
            this.SetXData(nId, AnCommon.AppXDataName, "AN_LIBRETTO_NAME", csName);
        }
        /// <summary>
        /// Same pattern as GetEstrattoName: a missing or empty value returns false with csName set
        /// to "".
        /// </summary>
        public bool GetLibrettoName(out string csName)
        {
            csName = "";
            long nId;
            if (!Program.PromptMng.CreateOrGetBlock(AnCommon.AppBlockName, out nId))
            {
                return false;
            }
            string cData;
            if (!Program.Database.GetXData(nId, AnCommon.AppXDataName, "AN_LIBRETTO_NAME", out cData))
            {
                return false;
            }
            if (string.IsNullOrEmpty(cData))
            {
                return false;
            }
            csName = cData;
            return true;
        } // GetLibrettoName
        /// <summary>
        /// Writes the key that GetEstrattoName reads.
        /// </summary>
        public void SetAEstrattoName(string csName)
        {
            long nId;
            Program.PromptMng.CreateOrGetBlock(AnCommon.AppBlockName, out nId);
            this.SetXData(nId, AnCommon.AppXDataName, "AN_ESTRATTO_NAME", csName);
        } // SetAEstrattoName
        /// <summary>
        /// Uses its own key, AN_ESTRATTO_NAME_EX, which Clear does not reset.
        /// </summary>
        public void SetAEstrattoNameEX(string csName)
        {
            long nId;
            Program.PromptMng.CreateOrGetBlock(AnCommon.AppBlockName, out nId);
            this.SetXData(nId, AnCommon.AppXDataName, "AN_ESTRATTO_NAME_EX", csName);
        }
        /// <summary>
        /// Both success flags are discarded, so the caller cannot tell a missing value from a
        /// stored one; csName is whatever GetXData outputs.
        /// </summary>
        public void GetAEstrattoNameEX(out string csName)
        {
            long nId;
            Program.PromptMng.CreateOrGetBlock(AnCommon.AppBlockName, out nId);
            this.GetXData(nId, AnCommon.AppXDataName, "AN_ESTRATTO_NAME_EX",out csName);
        }

        /// <summary>
        /// Reads AN_LIBRETTO_STATO; after Clear this is "I".
        /// </summary>
        public bool GetStatoLibretto(out string csName)
        {
            csName = "";
            long nId;
            if (!Program.PromptMng.CreateOrGetBlock(AnCommon.AppBlockName, out nId))
            {
                return false;
            }
            string cData;
            if (!Program.Database.GetXData(nId, AnCommon.AppXDataName, "AN_LIBRETTO_STATO", out cData))
            {
                return false;
            }
            if (string.IsNullOrEmpty(cData))
            {
                return false;
            }
            csName = cData;
            return true;

        } // GetStatoLibretto

        /// <summary>
        /// Stores the state string as given, with no check of its value.
        /// </summary>
        public void SetStatoLibretto(string csStato)
        {
            long nId;
            Program.PromptMng.CreateOrGetBlock(AnCommon.AppBlockName, out nId);
            this.SetXData(nId, AnCommon.AppXDataName, "AN_LIBRETTO_STATO", csStato);
        } // SetStatoLibretto

        /// <summary>
        /// Stores the proposed parcels for one estratto under the key "AN_ESTRATTO_PART_" followed
        /// by its name, with one "Name?Value?X?Y@" record per item. Value2 is read as an AnPoint2d.
        /// For example, name "12", value 5 and point (1.5, 2) give "12?5?1.5?2@".
        /// </summary>
        public void SetParticelleProposta(string csEstrattoName, List<AnData> cParticelleProp)
        {
            string cData;
            cData = "";
            foreach (AnData cAn in cParticelleProp)
            {
                DalneRex.AnPoint2d pnt;
                pnt = cAn.Value2 as DalneRex.AnPoint2d;
                string cLoc;
                cLoc = pnt.X.ToString() + "?" + pnt.Y.ToString();
                cData += cAn.Name + "?" + cAn.Value.ToString() + "?" + cLoc + "@";
            }
            long nId;
            Program.PromptMng.CreateOrGetBlock(AnCommon.AppBlockName, out nId);
            this.SetXData(nId, AnCommon.AppXDataName, "AN_ESTRATTO_PART_" + csEstrattoName, cData);

        } // SetParticelleProposta
        /// <summary>
        /// Keeps only records with exactly four '?' fields. The value is passed back as its stored
        /// string, and Value2 is rebuilt as a new AnPoint2d from X and Y.
        /// </summary>
        public bool GetParticelleProposta(string csEstrattoName, out List<AnData> cParticelleProp)
        {
            cParticelleProp = new List<AnData>();
            long nId;
            if (!Program.PromptMng.CreateOrGetBlock(AnCommon.AppBlockName, out nId))
            {
                return false;
            }
            string cData;
            if (!Program.Database.GetXData(nId, AnCommon.AppXDataName, "AN_ESTRATTO_PART_" + csEstrattoName, out cData))
            {
                return false;
            }
            if (string.IsNullOrEmpty(cData))
            {
                return false;
            }
            string[] cLines;
            cLines = cData.Split('@');
            foreach (string cLine in cLines)
            {
                string[] cElem;
                cElem = cLine.Split('?');
                if (cElem.Length == 4)
                {
                    AnData cAn = new AnData(cElem[0], cElem[1]);
                    DalneRex.AnPoint2d pnt = new DalneRex.AnPoint2d(AnUtility.ConvertToDouble(cElem[2]), AnUtility.ConvertToDouble(cElem[3]));

                    cAn.Value2 = pnt;
                    cParticelleProp.Add(cAn);
                }
            }
            return true;
        } // GetParticelleProposta

        /// <summary>
        /// Stores a model on the block "ANP_MODEL_" plus the upper-cased name, so names that differ
        /// only in case share one block. The name is written under csModelApp rather than
        /// AnCommon.AppXDataName. The layers follow as handles joined by ':', for example
        /// "123:456:789". It returns true only when the block is obtained and at least one layer is
        /// given; with no layers the name is still written but the result is false.
        /// </summary>
        public bool CreateOrSaveModel(string csModelName,string csModelApp,List<AnLayer> cLayers)
        {
            Document doc;
            doc = Program.PromptMng.ActiveDocument;
            using (DocumentLock docLock = doc.LockDocument())
            {
                long nIdModel;
                if (Program.PromptMng.CreateOrGetBlock("ANP_MODEL_" + csModelName.ToUpper(), out nIdModel))
                {
                    Program.Database.SetXData(nIdModel, csModelApp, "ANP_MODEL_NAME", csModelName);
                    if (cLayers.Count > 0)
                    {
                        long nIdLayer;
                        // Layers are stored by handle rather than ObjectId because handles stay
                        // the same across drawing sessions.
                        Program.PromptMng.GetHandleByObjectId(cLayers[0].Id, out nIdLayer);
                        string cLayers2;
                        cLayers2 = nIdLayer.ToString();
                        for (int i = 1; i < cLayers.Count; i++)
                        {
                          Program.PromptMng.GetHandleByObjectId(cLayers[i].Id, out nIdLayer);
                          cLayers2 += ":" + nIdLayer.ToString();
                        }
                        SetXData(nIdModel, csModelApp, "ANP_MODEL_LAYERS", cLayers2);
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion
    }
    // internal class AnDatabase
}
