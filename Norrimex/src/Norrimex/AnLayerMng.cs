using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using System;
using System.Collections.Generic;

using Autodesk.AutoCAD.EditorInput;
using AcAp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Norrimex {
    class AnLayerMng : IAnLayerMng  {
        AnPromptMng m_cPromptMng = new AnPromptMng();
        
        //*****************************
        /// <summary>
        /// return active document
        /// </summary>
        public Autodesk.AutoCAD.ApplicationServices.Document ActiveDocument {
            get {
                Autodesk.AutoCAD.ApplicationServices.Document curDoc;
                //active document
                curDoc = AcAp.DocumentManager.MdiActiveDocument;
                return curDoc;
            }
        }//eof get

        //*****************************
        /// <summary>
        /// obtain active editor object
        /// </summary>
        public Editor ActiveEditor {
            get {
                Editor ed;
                ed = ActiveDocument.Editor;
                return ed;
            }
        }//eof method

        //*****************************
        /// <summary>
        /// obtain active database object
        /// </summary>
        public Autodesk.AutoCAD.DatabaseServices.Database ActiveDatabase {
            get {

                //working database
                Autodesk.AutoCAD.DatabaseServices.Database db;
                db = ActiveDocument.Database;
                return db;
            }
        }//eof method

        //********************************
        /// <summary>
        /// Clear a existing layer
        /// </summary>
        public bool Clear(string csLayer) {
            //validate layer
            if (string.IsNullOrEmpty(csLayer)) {
                return false;
            }
            
            //remove entitiy modified attachment
            RemoveModifiedEventOnEntities(csLayer);

            try {
                using (ActiveDocument.LockDocument()) {
                    //obtain all entities from this layer
                    ObjectId[] objIdArray;
                    GetEntIdArrayFromLayer(csLayer, "", out objIdArray);

                    // GetEntIdArrayFromLayer leaves an empty array when nothing matches, so this
                    // covers both "no entities" and "selection failed".
                    if (objIdArray.Length == 0) {
                        return false;
                    }

                    using (Transaction tr = ActiveDatabase.TransactionManager.StartTransaction()) {
                        foreach (ObjectId id in objIdArray) {
                            Entity ent = tr.GetObject(id, OpenMode.ForRead) as Entity;
                            if (ent == null) {
                                continue;
                            }

                            // Entities are opened for read, so each must be upgraded to write
                            // before Erase.
                            ent.UpgradeOpen();
                            ent.Erase();
                            ent.Dispose();
                        }

                        tr.Commit();
                    }//eo using transaction
                }//eo document lock
            } catch {
            }

            return true;
        }//eof method

        /// <summary>
        /// remove entities modified events
        /// </summary>
        public bool RemoveModifiedEventOnEntities(string csLayer) {

            //validate layer
            if (string.IsNullOrEmpty(csLayer)) {
                return false;
            }

            try {
                using (ActiveDocument.LockDocument()) {
                    //obtain all entities from this layer
                    ObjectId[] objIdArray;
                    GetEntIdArrayFromLayer(csLayer, "", out objIdArray);

                    using (Transaction tr = ActiveDatabase.TransactionManager.StartTransaction()) {
                        foreach (ObjectId id in objIdArray) {
                            //obtain entity
                            Entity ent = tr.GetObject(id, OpenMode.ForRead) as Entity;
                            if (ent == null) {
                                continue;
                            }

                            //remove modified event
                            ent.Modified -= Program.PromptMng.cEntity_Modified;

                        }//eo for each entity

                        //commit transaction
                        tr.Commit();

                    }//eo using transaction

                }//eo document lock
            } catch {
            }

            return true;

        }//eof method

        //*****************************
        /// <summary>
        /// returns an id array from a layer
        /// </summary>
        public bool GetEntIdArrayFromLayer(string csLayer, string csEntType, out ObjectId[] objIdArray) {

            objIdArray = new ObjectId[0];

            Editor cEd = ActiveEditor;

            using (ActiveDocument.LockDocument()) {
                //obtain selection controls
                try {

                    PromptSelectionResult res = null;
                    if (!string.IsNullOrEmpty(csEntType)) {
                        SelectionFilter sFilter = new SelectionFilter(new TypedValue[] {
                                new TypedValue((int) DxfCode.Start, csEntType),
                                new TypedValue((int) DxfCode.LayerName, csLayer)
                        });

                        //selection filter
                        res = cEd.SelectAll(sFilter);
                    }
                    else {
                        SelectionFilter sFilter = new SelectionFilter(new TypedValue[] { new TypedValue((int)DxfCode.LayerName, csLayer), });

                        //selection filter
                        res = cEd.SelectAll(sFilter);
                    }

                    // SelectAll gives a null Value when no entity passes the filter, which is
                    // treated as "not found" rather than as an empty set.
                    SelectionSet entityCollection = res.Value;
                    if (entityCollection == null) {
                        return false;
                    }

                    objIdArray = entityCollection.GetObjectIds();
                    return true;

                } catch (System.Exception ex) {
                    Program.MessageBox("" + ex);
                    cEd.WriteMessage("Unexpected Error: " + ex.ToString());
                    return false;
                }
            }//eo document lock
        }//eof method

        //************************
        /// <summary>
        /// return the layer as a LayerTableRecord
        /// </summary>
        /// <param name="csLayer">layer name</param>
        /// <param name="ta">transaction object</param>
        /// <param name="layerTable">layer table</param>
        /// <param name="cLayerTableRecord">returns the layer as out parameter</param>
        bool GetLayerTableRecord(string csLayer, Transaction ta, LayerTable layerTable, out LayerTableRecord cLayerTableRecord) {
            cLayerTableRecord = null;
            // Has gives a quick check before the per-record scan.
            if (layerTable.Has(csLayer)) { //validate if is a name
                foreach (ObjectId layerTblRecId in layerTable) {
                    var layerTableRecord = (LayerTableRecord)ta.GetObject(layerTblRecId, OpenMode.ForWrite);
                    if (layerTableRecord.Name.ToUpper() == csLayer.ToUpper()) {//validate if exists a layer with the same name
                        cLayerTableRecord = layerTableRecord;
                        break;
                    }
                }//eo for all layers in layer table
                return true;//layer already is present in layer table
            }

            return false; //layer name not present in layer table
        }//eof method

        //************************
        /// <summary>
        /// Create a new Layer
        /// </summary>
        public bool Create(string csLayer, Int16 nIndexColor, out long nObjectId) {
            return Create(csLayer, out nObjectId, null, nIndexColor);
        }//eof method

        //************************
        /// <summary>
        /// Create a new Layer
        /// </summary>
        public bool Create(string csLayer, out long nObjectId, Database cCurDB, short nIndexColor = -1) {

            nObjectId = 0;
            // Trailing spaces are removed so that "Pts " and "Pts" refer to the same layer.
            csLayer = csLayer.TrimEnd();

            //lock doc
            using (ActiveDocument.LockDocument()) {

                //document active database
                if (cCurDB == null) {
                    cCurDB = ActiveDatabase;
                }

                using (Transaction tr = cCurDB.TransactionManager.StartTransaction()) {
                    try {
                         
                        //layer table
                        LayerTable layerTable = tr.GetObject(cCurDB.LayerTableId,
                            OpenMode.ForWrite) as LayerTable;

                        LayerTableRecord cLayerTableRecord;
                        if (GetLayerTableRecord(csLayer, tr, layerTable, out cLayerTableRecord)) {
                            nObjectId = m_cPromptMng.GetObjectIdValue(cLayerTableRecord.ObjectId);

                            //color if is selected
                            if (nIndexColor != -1) {
                                cLayerTableRecord.Color = GetColorFromIndex(nIndexColor);
                            }

                            tr.Commit();
                            // False here means "already existed", not failure; the colour change
                            // above is still committed.
                            return false;
                        }

                        LayerTableRecord layerTableRecord = new LayerTableRecord();
                        layerTableRecord.Name = csLayer;
                        if (nIndexColor != -1) {
                            layerTableRecord.Color = GetColorFromIndex(nIndexColor);
                        }

                        // The table is upgraded only when it is not yet writable, so it is writable
                        // before Add.
                        if (!layerTable.IsWriteEnabled) layerTable.UpgradeOpen();
                        layerTable.Add(layerTableRecord);
                        // The ObjectId is assigned by Add, so it can be read before
                        // AddNewlyCreatedDBObject.
                        nObjectId = m_cPromptMng.GetObjectIdValue(layerTableRecord.ObjectId);

                        // Registers the new record with the transaction, so it is committed with
                        // it.
                        tr.AddNewlyCreatedDBObject(layerTableRecord, true);
                        tr.Commit();
                    
                    } catch (System.Exception ex) {
                        ActiveEditor.WriteMessage("Unexpected Error: " + ex.ToString());
                        tr.Commit();
                        return false;
                    }
                }//eo transaction

            }//eo DOCUMENT lock
            return true;
        }//eof method

        //************************
        /// <summary>
        /// Create a new Layer
        /// </summary>
        public bool Create(string csLayer, bool bIsFrozen, bool bIsLocked, bool bIsOff,
            Int16 nIndexColor, out long nObjectId) {
            nObjectId = 0;

            //lock doc
            using (ActiveDocument.LockDocument()) {
                //document active database
                Autodesk.AutoCAD.DatabaseServices.Database db = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

                using (Transaction tr = db.TransactionManager.StartTransaction()) {
                    //layer table
                    LayerTable layerTable = tr.GetObject(db.LayerTableId,
                                                    OpenMode.ForRead) as LayerTable;

                    LayerTableRecord cLayerTableRecord;
                    if (GetLayerTableRecord(csLayer, tr, layerTable, out cLayerTableRecord)) {
                        nObjectId = m_cPromptMng.GetObjectIdValue(cLayerTableRecord.ObjectId);
                        // Each flag is assigned only when it differs, so an unchanged layer
                        // property is not written.
                        if (cLayerTableRecord.IsLocked != bIsLocked) {
                            cLayerTableRecord.IsLocked = bIsLocked;
                        }

                        if (cLayerTableRecord.IsFrozen != bIsFrozen) {
                            cLayerTableRecord.IsFrozen = bIsFrozen;
                        }

                        if (cLayerTableRecord.IsOff != bIsOff) {
                            cLayerTableRecord.IsOff = bIsOff;
                        }

                        cLayerTableRecord.Color = GetColorFromIndex(nIndexColor);
                        tr.Commit();
                        return true;
                    }

                    try {
                        LayerTableRecord layerTableRecord = new LayerTableRecord();
                        layerTableRecord.Name = csLayer;
                        layerTableRecord.IsLocked = bIsLocked;
                        layerTableRecord.IsFrozen = bIsFrozen;
                        layerTableRecord.IsOff = bIsOff;
                        layerTableRecord.Color = GetColorFromIndex(nIndexColor);

                        //add name layer
                        layerTable.UpgradeOpen();
                        layerTable.Add(layerTableRecord);
                        nObjectId = m_cPromptMng.GetObjectIdValue(layerTableRecord.ObjectId);

                        tr.AddNewlyCreatedDBObject(layerTableRecord, true);
                        tr.Commit();

                    } catch (System.Exception ex) {
                        Program.MessageBox("" + ex);
                        ActiveEditor.WriteMessage("Unexpected Error: " + ex.ToString());
                        return false;
                    }
                }//eo transaction
            }//eo DOCUMENT lock
            return true;
        }//eof method

        //************************
        /// <summary>
        /// hide/show Layer
        /// </summary>
        public bool SetVisible(string csLayer, bool bIsVisible) {
            long nLayerId = 0;
            // Visible maps to the inverse of IsOff. Null leaves frozen and locked unchanged, and
            // -1 keeps the colour.
            return Modify(csLayer, null, null, !bIsVisible, -1, out nLayerId);
        }//eof method

        //************************
        /// <summary>
        /// hide/show Layer
        /// </summary>
        public bool SetVisible(string csLayer, bool bIsVisible, Database cCurDB) {
            long nLayerId = 0;
            return Modify(csLayer, null, null, !bIsVisible, -1, out nLayerId, cCurDB);
        }//eof method

        //************************
        /// <summary>
        /// locked/unlocked Layer
        /// </summary>
        public bool SetLocked(string csLayer, bool bIsLocked) {
            long nLayerId = 0;
            // Only the lock state changes; the other properties are left as they are.
            return Modify(csLayer, null, bIsLocked, null, -1, out nLayerId);
        }//eof method

        //************************
        /// <summary>
        /// modify the Layer's parameters
        /// </summary>
        public bool Modify(string csLayer, bool? bIsFrozen, bool? bIsLocked, bool? bIsOff,
            Int16 nIndexColor, out Int64 nObjectId) {
            return Modify(csLayer, bIsFrozen, bIsLocked, bIsOff,
            nIndexColor, out nObjectId, null);
        }//eof method

        //************************
        /// <summary>
        /// modify the Layer's parameters
        /// </summary>
        public bool Modify(string csLayer, bool? bIsFrozen, bool? bIsLocked, bool? bIsOff,
            Int16 nIndexColor, out Int64 nObjectId, Database cCurDB) {

            nObjectId = 0;

            using (ActiveDocument.LockDocument()) {
                if (cCurDB == null) {
                    cCurDB = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;
                }

                using (Transaction tr = cCurDB.TransactionManager.StartTransaction()) {
                    //layer table
                    LayerTable layerTable = tr.GetObject(cCurDB.LayerTableId,
                                                    OpenMode.ForRead) as LayerTable;

                    LayerTableRecord cLayerTableRecord;
                    if (GetLayerTableRecord(csLayer, tr, layerTable, out cLayerTableRecord)) {
                        nObjectId = m_cPromptMng.GetObjectIdValue(cLayerTableRecord.ObjectId);

                        //LOCKED
                        if (bIsLocked != null) {//if value is passed
                            if (cLayerTableRecord.IsLocked != (bool)bIsLocked) {//check for modification
                                cLayerTableRecord.IsLocked = (bool)bIsLocked;
                            }
                        }

                        if (bIsFrozen != null) {//if value is passed
                            if (cLayerTableRecord.IsFrozen != (bool)bIsFrozen) {//check for modification
                                cLayerTableRecord.IsFrozen = (bool)bIsFrozen;
                            }
                        }

                        if (bIsOff != null) {//if value is passed
                            if (cLayerTableRecord.IsOff != (bool)bIsOff) {//check for modification
                                cLayerTableRecord.IsOff = (bool)bIsOff;
                            }
                        }

                        if (nIndexColor != -1) {
                            cLayerTableRecord.Color = GetColorFromIndex(nIndexColor);
                        }

                        tr.Commit();
                        return true;
                    }
                    return false;//layer not found
                }//eo transaction
            }//eo DOCUMENT lock
        }//eof method

        //************************
        /// <summary>
        /// Get Entities long array from layer collection
        /// </summary>
        public bool GetEntitiesArrayFromLayer(string csLayer, string csEntType,
                out List<long> cObjectList) {

            cObjectList = new List<long>();

            ObjectId[] objIdArray;
            if (!GetEntIdArrayFromLayer(csLayer, csEntType, out objIdArray)) {
                return false;//entities not found
            }

            foreach (ObjectId phyObjId in objIdArray) {
                long nObjId = Program.PromptMng.GetObjectIdValue(phyObjId);
                cObjectList.Add(nObjId);
            }//eo for all operations objects
            return true;
        }//eof method

        //************************
        /// <summary>
        /// set current Layer
        /// </summary>
        internal void SetCurrentLayer(long nLyrId) {
            //lock doc
            using (ActiveDocument.LockDocument()) {
                ObjectId objid = Program.PromptMng.GetObjectId(nLyrId);
                ActiveDatabase.Clayer = objid;
            }//eo DOCUMENT lock
        }//eof method

        //************************
        /// <summary>
        /// get all layers
        /// </summary>
        internal bool GetAllLayers(out List<AnLayer> cLayersList) {
            cLayersList = new List<AnLayer>();

            //lock doc
            using (ActiveDocument.LockDocument()) {
                try {
                    //document active database
                    Database db = AcAp.DocumentManager.MdiActiveDocument.Database;

                    using (Transaction tr = db.TransactionManager.StartTransaction()) {
                        //layer table
                        LayerTable lyrTbl;
                        lyrTbl = tr.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;

                        foreach (ObjectId objid in lyrTbl) {
                            LayerTableRecord lyrTblRec = tr.GetObject(objid, OpenMode.ForRead) as LayerTableRecord;
                            AnLayer cLayer = new AnLayer(Program.PromptMng.GetObjectIdValue(lyrTblRec.ObjectId), lyrTblRec.Name);
                            // The colour index is kept as its decimal text, e.g. index 3 gives
                            // "3".
                            cLayer.ColorIndex = "" + lyrTblRec.Color.ColorIndex;
                            // Visible is the inverse of IsOff; the frozen state is reported
                            // separately and does not affect it.
                            cLayer.IsVisible = !lyrTblRec.IsOff;
                            cLayer.IsLocked = lyrTblRec.IsLocked;
                            cLayer.IsFrozen = lyrTblRec.IsFrozen;
                            cLayersList.Add(cLayer);
                        }//eo for each

                        tr.Commit();
                        return true;
                    }//eo document transaction
                }catch {
                    return false;
                }
            }//eo DOCUMENT lock
        }//eof method

        /// <summary>
        /// Obtain color instance  from color index
        /// </summary>
        Color GetColorFromIndex(Int16 nColorIndex) {
            return Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, nColorIndex);
        }//eof method

        //**********************************
        /// <summary>
        /// get layer by name
        /// </summary>
        internal bool GetLayerByName(string csLayerName, out AnLayer cLayer) {
            cLayer = null;

            //current layers
            List<AnLayer> cLyrList;
            if (!GetAllLayers(out cLyrList)) {
                return false;
            }

            foreach (AnLayer cLyr in cLyrList) {
                if (csLayerName.ToUpper() == cLyr.Name.ToUpper()) {
                    cLayer = cLyr;
                    return true;
                }
            }
            return false;

        }//eof method


    }//eof class
}//eof namepspace
