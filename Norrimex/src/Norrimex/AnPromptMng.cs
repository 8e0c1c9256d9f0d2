/*
 * Wraps the active AutoCAD document for the rest of the program: most operations lock the
 * document, open a transaction, work on model space or a symbol table, commit, and report success
 * as a bool. Entities cross the interface as long values built from the ObjectId's pointer, and
 * GetObjectId turns them back, so callers keep only numbers. New entities go in through
 * AddEntityToDatabase, later property changes through ModifyEntity in a second transaction of
 * their own, and reads through ReadEntity. XData is a list of "key|value" strings under a
 * registered application, and a Modified handler on circles passes their moves to the point
 * drawing code. The editor helpers (prompts, selection, zoom, command strings) do nothing or
 * return a failure code when no document is open.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using DalneRex;
using AcAp = Autodesk.AutoCAD.ApplicationServices.Application;

namespace Norrimex
{
    /// <summary>
    /// Host drawing operations over the active AutoCAD document: entities are handed out and taken
    /// back as long ids (the value of their ObjectId), XData is kept as "key|value" strings under
    /// the application name.
    /// </summary>
    public class AnPromptMng : IAnPromptMng
    {
        #region document
        /// <summary>
        /// Read anew on every call, so each operation acts on whatever drawing is active at that
        /// moment; the methods below check it for null before touching the drawing.
        /// </summary>
        public Document ActiveDocument
        {
            get
            {
                return AcAp.DocumentManager.MdiActiveDocument;
            }
        }

        Database ActiveDatabase
        {
            get
            {
                Document doc = ActiveDocument;
                return doc == null ? null : doc.Database;
            }
        }

        /// <summary>
        /// The long is the object's in-memory id pointer (OldIdPtr), meaningful only while the
        /// drawing stays open in this session; the persistent handle comes from GetHandleByObjectId
        /// instead.
        /// </summary>
        public long GetObjectIdValue(ObjectId cId)
        {
            return cId.OldIdPtr.ToInt64();
        }

        /// <summary>
        /// Inverse of GetObjectIdValue; a value of 0 gives ObjectId.Null, which fails the IsValid
        /// checks the callers make.
        /// </summary>
        public ObjectId GetObjectId(long nId)
        {
            return new ObjectId(new IntPtr(nId));
        }

        /// <summary>
        /// Identifies the active drawing (-1 without one); the undo history is kept under it.
        /// </summary>
        public long GetActiveDatabaseId()
        {
            Database db = ActiveDatabase;
            if (db == null)
            {
                return -1;
            }
            // The block table's id stands for the whole drawing because a database has exactly one
            // block table.
            return GetObjectIdValue(db.BlockTableId);
        }

        public bool GetHandleByObjectId(long nId, out long nHandle)
        {
            nHandle = 0;
            ObjectId cId = GetObjectId(nId);
            if (!cId.IsValid)
            {
                return false;
            }
            // Unlike the long id, the handle is stored in the drawing and stays the same across
            // saves and reopenings.
            nHandle = cId.Handle.Value;
            return true;
        }
        #endregion

        #region entities
        /// <summary>
        /// Appends the entity to model space on the given layer (created when missing).
        /// </summary>
        public bool AddEntityToDatabase(Entity cEntity, string csLayer, out ObjectId cId)
        {
            // Starts as Null so that on any failure AddEntity reports an id of 0.
            cId = ObjectId.Null;
            Document doc = ActiveDocument;
            if (doc == null)
            {
                return false;
            }
            try
            {
                // Writing from code that is not running inside a command needs the document lock;
                // lock and transaction are released by the using blocks, after the commit.
                using (doc.LockDocument())
                using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
                {
                    BlockTable bt = tr.GetObject(doc.Database.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord ms = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                    // The entity is appended first and its layer set afterwards, still inside the
                    // same transaction.
                    cId = ms.AppendEntity(cEntity);
                    tr.AddNewlyCreatedDBObject(cEntity, true);
                    if (!string.IsNullOrEmpty(csLayer))
                    {
                        // Assigning a layer name the drawing does not have throws, so CheckLayer
                        // creates it in this transaction before the assignment.
                        CheckLayer(csLayer, tr, doc.Database);
                        cEntity.Layer = csLayer;
                    }
                    // Without the commit the disposal of the transaction aborts it and the
                    // appended entity is dropped.
                    tr.Commit();
                }
                return true;
            }
            catch (System.Exception ex)
            {
                // Exceptions are written to the command line and turned into false, so callers
                // only ever see the bool.
                EditorWriteMessage(ex.Message);
                return false;
            }
        }

        bool AddEntity(Entity cEntity, string csLayer, out long nId)
        {
            ObjectId cId;
            bool bRet = AddEntityToDatabase(cEntity, csLayer, out cId);
            // On failure cId is still ObjectId.Null, so nId comes back as 0.
            nId = GetObjectIdValue(cId);
            return bRet;
        }

        /// <summary>
        /// The layer table is upgraded to write only when the name is missing; a new layer gets
        /// default properties.
        /// </summary>
        static void CheckLayer(string csLayer, Transaction tr, Database db)
        {
            LayerTable lt = tr.GetObject(db.LayerTableId, OpenMode.ForRead) as LayerTable;
            if (lt.Has(csLayer))
            {
                return;
            }
            lt.UpgradeOpen();
            LayerTableRecord ltr = new LayerTableRecord();
            ltr.Name = csLayer;
            lt.Add(ltr);
            tr.AddNewlyCreatedDBObject(ltr, true);
        }

        /// <summary>
        /// Opens the entity of the id for write in a new transaction, runs cAction and commits.
        /// </summary>
        bool ModifyEntity(long nId, Action<Entity> cAction)
        {
            Document doc = ActiveDocument;
            ObjectId cId = GetObjectId(nId);
            // Invalid or erased ids are refused before any transaction is opened.
            if (doc == null || !cId.IsValid || cId.IsErased)
            {
                return false;
            }
            try
            {
                using (doc.LockDocument())
                using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
                {
                    Entity ent = tr.GetObject(cId, OpenMode.ForWrite) as Entity;
                    if (ent == null)
                    {
                        // Returning inside the using disposes the transaction without a commit, so
                        // nothing is changed when the id is not an entity.
                        return false;
                    }
                    // cAction runs inside the transaction: if it throws, Commit is never reached,
                    // the changes are rolled back and the catch below returns false.
                    cAction(ent);
                    tr.Commit();
                }
                return true;
            }
            catch (System.Exception ex)
            {
                EditorWriteMessage(ex.Message);
                return false;
            }
        }

        Entity ReadEntity(long nId)
        {
            ObjectId cId = GetObjectId(nId);
            if (ActiveDocument == null || !cId.IsValid || cId.IsErased)
            {
                return null;
            }
            // No document lock is taken because this only reads; callers then read properties of
            // the returned object.
            using (Transaction tr = ActiveDatabase.TransactionManager.StartTransaction())
            {
                Entity ent = tr.GetObject(cId, OpenMode.ForRead) as Entity;
                tr.Commit();
                return ent;
            }
        }

        public bool DeleteEntity(long nObjectId)
        {
            // Goes through ModifyEntity, so an invalid or already erased id returns false.
            return ModifyEntity(nObjectId, ent => ent.Erase());
        }

        public bool AddCircle(double dX, double dY, double dZ, double dRadius, string csLayer, out long nId)
        {
            // The normal is the Z axis, so the circle lies flat at height dZ.
            return AddEntity(new Circle(new Point3d(dX, dY, dZ), Vector3d.ZAxis, dRadius), csLayer, out nId);
        }

        public bool AddText(string csText, double dPosX, double dPosY, double dPosZ, double dHeight, string csLayer, out long nId)
        {
            // Same as the overload below with a rotation of 0.
            return AddText(csText, dPosX, dPosY, dPosZ, dHeight, 0.0, csLayer, out nId);
        }

        /// <summary>
        /// Text with its rotation in radians (the CXF labels).
        /// </summary>
        public bool AddText(string csText, double dPosX, double dPosY, double dPosZ, double dHeight, double dRotation, string csLayer, out long nId)
        {
            DBText cText = new DBText();
            cText.TextString = csText;
            // No alignment is set, so Position is the left end of the text's baseline.
            cText.Position = new Point3d(dPosX, dPosY, dPosZ);
            cText.Height = dHeight;
            cText.Rotation = dRotation;
            return AddEntity(cText, csLayer, out nId);
        }

        public bool AddPoint(double dPosX, double dPosY, double dPosZ, string csLayer, out long nId)
        {
            return AddEntity(new DBPoint(new Point3d(dPosX, dPosY, dPosZ)), csLayer, out nId);
        }

        public bool AddLine(double dPointX, double dPointY, double dPointZ, double dPointX2, double dPointY2, double dPointZ2, string csLayer, int nColorIndex, string csLineType, out long nId, bool bIsWeight = false)
        {
            Line cLine = new Line(new Point3d(dPointX, dPointY, dPointZ), new Point3d(dPointX2, dPointY2, dPointZ2));
            // The line is created first and its colour, linetype and weight are set in a second
            // transaction; if that second step fails the line stays in the drawing but false is
            // returned.
            if (!AddEntity(cLine, csLayer, out nId))
            {
                return false;
            }
            return ModifyEntity(nId, ent =>
            {
                // nColorIndex is cast to short; 256 means ByLayer and 0 ByBlock.
                ent.ColorIndex = (short)nColorIndex;
                if (!string.IsNullOrEmpty(csLineType))
                {
                    // A linetype name not loaded in the drawing makes this assignment throw, which
                    // ModifyEntity reports and turns into false.
                    ent.Linetype = csLineType;
                }
                if (bIsWeight)
                {
                    // LineWeight050 is a weight of 0.50 mm, used for the bold variant.
                    ent.LineWeight = LineWeight.LineWeight050;
                }
            });
        }

        public bool AddLine(double dPointX, double dPointY, double dPointZ, double dPointX2, double dPointY2, double dPointZ2, string csLayer, out long nId)
        {
            return AddEntity(new Line(new Point3d(dPointX, dPointY, dPointZ), new Point3d(dPointX2, dPointY2, dPointZ2)), csLayer, out nId);
        }

        public bool AddFace(double[] cPoint1, double[] cPoint2, double[] cPoint3, string csLayer, out long nId)
        {
            Point3d p3 = new Point3d(cPoint3);
            // Repeating the third corner as the fourth makes a triangular face; the four true
            // flags make all its edges visible.
            return AddEntity(new Face(new Point3d(cPoint1), new Point3d(cPoint2), p3, p3, true, true, true, true), csLayer, out nId);
        }

        public bool AddPolyline(List<AnPoint3d> cPolyPoints, string csLayerName, bool bIsClosed, out double dArea, out long dObjectId, bool bIsBold = false)
        {
            // Colour 256 (ByLayer) and no fill; bIsClosed is passed on as p.
            return AddPolyline(cPolyPoints, csLayerName, bIsClosed, false, 256, out dArea, out dObjectId, bIsBold);
        }

        /// <summary>
        /// A filled polyline gets a solid hatch of the same colour; the area is that of the closed
        /// outline.
        /// </summary>
        public bool AddPolyline(List<AnPoint3d> cPolyPoints, string csLayer, bool p, bool bIsFill, short nColorIndex, out double dArea, out long nPolyId, bool bIsBold = false)
        {
            dArea = 0.0;
            nPolyId = 0;
            // Fewer than two points fail with area 0 and id 0, without touching the drawing.
            if (cPolyPoints == null || cPolyPoints.Count < 2)
            {
                return false;
            }
            Polyline cPoly = new Polyline();
            for (int i = 0; i < cPolyPoints.Count; i++)
            {
                // Only X and Y go into the vertices, with bulge 0 (straight segments) and zero
                // widths; the Z of the first point becomes the elevation of the whole polyline and
                // the other Z values are ignored.
                cPoly.AddVertexAt(i, new Point2d(cPolyPoints[i].X, cPolyPoints[i].Y), 0, 0, 0);
            }
            cPoly.Elevation = cPolyPoints[0].Z;
            cPoly.Closed = p;
            cPoly.ColorIndex = nColorIndex;
            if (bIsBold)
            {
                cPoly.ConstantWidth = 0.2;
            }
            // Read from the polyline before it is added; for points (0,0) (10,0) (10,10) (0,10)
            // the area is 100 whether p is true or false.
            dArea = cPoly.Area;
            if (!AddEntity(cPoly, csLayer, out nPolyId))
            {
                return false;
            }
            if (bIsFill)
            {
                long nHatchId;
                // The hatch's result is not checked, so true is returned even when the fill could
                // not be made.
                AddHatch(nPolyId, csLayer, 1.0, "SOLID", nColorIndex, true, out nHatchId);
            }
            return true;
        }

        public bool AddHatch(long pPolyId, string csLayer, double dPatternScale, string csPatternName, short nColorIndex, bool bDrawOrder, out long nObjectId)
        {
            Hatch cHatch = new Hatch();
            // The hatch is appended empty first: an associative hatch and its boundary must
            // already be in the database before the loop is attached in the second transaction
            // below.
            if (!AddEntity(cHatch, csLayer, out nObjectId))
            {
                return false;
            }
            bool bRet = ModifyEntity(nObjectId, ent =>
            {
                Hatch h = (Hatch)ent;
                h.PatternScale = dPatternScale;
                h.SetHatchPattern(HatchPatternType.PreDefined, csPatternName);
                h.ColorIndex = nColorIndex;
                h.Associative = true;
                // The polyline of pPolyId becomes the outer loop, and the association makes the
                // fill follow later edits of that polyline.
                h.AppendLoop(HatchLoopTypes.Outermost, new ObjectIdCollection(new ObjectId[] { GetObjectId(pPolyId) }));
                // Computes the fill from the loop; without it the hatch would have no geometry to
                // show.
                h.EvaluateHatch(true);
            });
            // The hatch goes under its outline.
            if (bRet && bDrawOrder)
            {
                MoveToBottom(nObjectId, true);
            }
            return bRet;
        }

        public bool SetEntityColor(long nTextId, short nColorIndex)
        {
            return ModifyEntity(nTextId, ent => ent.ColorIndex = nColorIndex);
        }

        public string GetTextFromId(long nId)
        {
            DBText cText = ReadEntity(nId) as DBText;
            // A missing id or an entity that is not single-line text gives an empty string.
            return cText == null ? "" : cText.TextString;
        }

        public bool GetPoints3DFromPolylineId(long cPolyId, out List<AnPoint3d> cAnPolyPoints, out double dArea)
        {
            cAnPolyPoints = new List<AnPoint3d>();
            dArea = 0.0;
            Polyline cPoly = ReadEntity(cPolyId) as Polyline;
            if (cPoly == null)
            {
                return false;
            }
            // Vertices come back in world coordinates with the elevation as Z; a closed polyline
            // does not repeat its first vertex, so a closed square yields four points.
            for (int i = 0; i < cPoly.NumberOfVertices; i++)
            {
                Point3d pt = cPoly.GetPoint3dAt(i);
                cAnPolyPoints.Add(new AnPoint3d(pt.X, pt.Y, pt.Z));
            }
            dArea = cPoly.Area;
            return true;
        }

        public bool GetPointsFromLineId(long nLineId, out AnPoint3d cStart, out AnPoint3d cEnd)
        {
            cStart = null;
            cEnd = null;
            Line cLine = ReadEntity(nLineId) as Line;
            if (cLine == null)
            {
                return false;
            }
            cStart = new AnPoint3d(cLine.StartPoint.X, cLine.StartPoint.Y, cLine.StartPoint.Z);
            cEnd = new AnPoint3d(cLine.EndPoint.X, cLine.EndPoint.Y, cLine.EndPoint.Z);
            return true;
        }

        /// <summary>Position of a POINT entity; false for any other entity.</summary>
        public bool GetPointPosition(long nId, out AnPoint3d cPos)
        {
            cPos = null;
            DBPoint cPoint = ReadEntity(nId) as DBPoint;
            if (cPoint == null)
            {
                return false;
            }
            cPos = new AnPoint3d(cPoint.Position.X, cPoint.Position.Y, cPoint.Position.Z);
            return true;
        }

        public bool MoveEntity(long nId, double dX, double dY, double dZ)
        {
            // A zero displacement returns true at once without opening the entity, so even an
            // invalid id reports success then.
            if (dX == 0.0 && dY == 0.0 && dZ == 0.0)
            {
                return true;
            }
            return ModifyEntity(nId, ent => ent.TransformBy(Matrix3d.Displacement(new Vector3d(dX, dY, dZ))));
        }

        /// <summary>
        /// p true sends the entity under everything else in model space, false puts it on top.
        /// </summary>
        public void MoveToBottom(long nId, bool p)
        {
            Document doc = ActiveDocument;
            if (doc == null)
            {
                return;
            }
            using (doc.LockDocument())
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                BlockTable bt = tr.GetObject(doc.Database.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord ms = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord;
                // The draw order table belongs to model space and must be open for write to
                // reorder entities.
                DrawOrderTable dot = tr.GetObject(ms.DrawOrderTableId, OpenMode.ForWrite) as DrawOrderTable;
                ObjectIdCollection ids = new ObjectIdCollection(new ObjectId[] { GetObjectId(nId) });
                if (p)
                {
                    dot.MoveToBottom(ids);
                }
                else
                {
                    dot.MoveToTop(ids);
                }
                tr.Commit();
            }
        }

        /// <summary>
        /// Inserts the image file as a raster image, lower-left (or top-left) corner at cPosition,
        /// one pixel scaled to dScaleX by dScaleY drawing units.
        /// </summary>
        public bool InsertRasterImage(string csFileName, AnPoint3d cPosition, string csLayer, double dScaleX, double dScaleY, out long hImageRef, bool bIsTopLeft = false)
        {
            hImageRef = 0;
            Document doc = ActiveDocument;
            // A missing file fails before any dictionary or definition is created.
            if (doc == null || !System.IO.File.Exists(csFileName))
            {
                return false;
            }
            try
            {
                Database db = doc.Database;
                RasterImage cImage = new RasterImage();
                using (doc.LockDocument())
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    // The image dictionary holds the drawing's image definitions and is created
                    // the first time an image is inserted.
                    ObjectId dictId = RasterImageDef.GetImageDictionary(db);
                    if (dictId.IsNull)
                    {
                        dictId = RasterImageDef.CreateImageDictionary(db);
                    }
                    DBDictionary dict = tr.GetObject(dictId, OpenMode.ForWrite) as DBDictionary;
                    // Definitions are keyed by the file name without extension, so a second file
                    // with the same name in another folder reuses the first definition and its
                    // source file.
                    string csName = System.IO.Path.GetFileNameWithoutExtension(csFileName);
                    RasterImageDef cDef;
                    if (dict.Contains(csName))
                    {
                        cDef = tr.GetObject(dict.GetAt(csName), OpenMode.ForWrite) as RasterImageDef;
                    }
                    else
                    {
                        cDef = new RasterImageDef();
                        cDef.SourceFileName = csFileName;
                        dict.SetAt(csName, cDef);
                        tr.AddNewlyCreatedDBObject(cDef, true);
                    }
                    // Loading reads the file, so that Size holds the image's width and height in
                    // pixels.
                    cDef.Load();
                    // One pixel spans dScaleX by dScaleY units: a 2000 by 1000 pixel image at
                    // scale 0.5 covers 1000 by 500 units.
                    Vector3d vX = new Vector3d(cDef.Size.X * dScaleX, 0, 0);
                    Vector3d vY = new Vector3d(0, cDef.Size.Y * dScaleY, 0);
                    Point3d ptOrig = new Point3d(cPosition.X, cPosition.Y, cPosition.Z);
                    if (bIsTopLeft)
                    {
                        // With bIsTopLeft the origin is moved down by the image height, so
                        // cPosition becomes the upper-left corner: with height 500 and cPosition.Y
                        // 100 the origin lies at Y -400.
                        ptOrig = ptOrig - vY;
                    }
                    // The orientation's origin is the lower-left corner, vX runs along the bottom
                    // edge and vY along the left edge; their lengths set the image size.
                    cImage.Orientation = new CoordinateSystem3d(ptOrig, vX, vY);
                    BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                    BlockTableRecord ms = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForWrite) as BlockTableRecord;
                    ms.AppendEntity(cImage);
                    tr.AddNewlyCreatedDBObject(cImage, true);
                    // The definition is attached after the image is appended, inside the same
                    // transaction.
                    cImage.AssociateRasterDef(cDef);
                    if (!string.IsNullOrEmpty(csLayer))
                    {
                        CheckLayer(csLayer, tr, db);
                        cImage.Layer = csLayer;
                    }
                    tr.Commit();
                }
                // The id is read after the commit; the placed image then gets its own transaction
                // in MoveToBottom.
                hImageRef = GetObjectIdValue(cImage.ObjectId);
                // The image goes under the drawing.
                MoveToBottom(hImageRef, true);
                return true;
            }
            catch (System.Exception ex)
            {
                EditorWriteMessage(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Places an inserted image by its CXF reference: origin, rotation (radians), the two
        /// scales and the height of the image in drawing units.
        /// </summary>
        public bool SetImageOrientation(long nImageId, double dX, double dY, double dRotation, double dScale1, double dScale2, double dHeight)
        {
            return ModifyEntity(nImageId, ent =>
            {
                RasterImage cImage = (RasterImage)ent;
                // GetObject on the id uses the transaction ModifyEntity has opened, so the
                // definition is read within it.
                RasterImageDef cDef = cImage.ImageDefId.GetObject(OpenMode.ForRead) as RasterImageDef;
                // The width follows the pixel aspect ratio: height 300 on a 2000 by 1000 pixel
                // image gives a width of 600; without a definition or with zero pixel height the
                // width equals the height.
                double dW = cDef != null && cDef.Size.Y > 0 ? dHeight * cDef.Size.X / cDef.Size.Y : dHeight;
                // vX points along dRotation with length dW times dScale1, vY is perpendicular to
                // it with length dHeight times dScale2; at rotation 0 with both scales 1 they are
                // (600,0) and (0,300).
                Vector3d vX = new Vector3d(Math.Cos(dRotation) * dW * dScale1, Math.Sin(dRotation) * dW * dScale1, 0);
                Vector3d vY = new Vector3d(-Math.Sin(dRotation) * dHeight * dScale2, Math.Cos(dRotation) * dHeight * dScale2, 0);
                cImage.Orientation = new CoordinateSystem3d(new Point3d(dX, dY, 0), vX, vY);
            });
        }
        #endregion

        #region blocks and xdata
        /// <summary>
        /// Finds the block definition of the name, creating an empty one when it is missing; its
        /// id carries the drawing's XData.
        /// </summary>
        public bool CreateOrGetBlock(string csName, out long nId)
        {
            nId = 0;
            Document doc = ActiveDocument;
            if (doc == null)
            {
                return false;
            }
            using (doc.LockDocument())
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                // The inner overload does not commit, so this wrapper commits the transaction
                // after it.
                bool bRet = CreateOrGetBlock(csName, tr, doc.Database, out nId);
                tr.Commit();
                return bRet;
            }
        }

        /// <summary>
        /// Uses the caller's transaction and does not commit it; the caller must also hold the
        /// document lock.
        /// </summary>
        public bool CreateOrGetBlock(string csName, Transaction tr, Database db, out long nId)
        {
            nId = 0;
            try
            {
                BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                // An existing block of the name is returned as it is, empty or not.
                if (bt.Has(csName))
                {
                    nId = GetObjectIdValue(bt[csName]);
                    return true;
                }
                bt.UpgradeOpen();
                BlockTableRecord btr = new BlockTableRecord();
                btr.Name = csName;
                bt.Add(btr);
                tr.AddNewlyCreatedDBObject(btr, true);
                nId = GetObjectIdValue(btr.ObjectId);
                return true;
            }
            catch
            {
                // Any exception gives false with nId still 0, since the id is set only on success.
                return false;
            }
        }

        /// <summary>
        /// Inserts the block (defined from csFile when the drawing lacks it) at cPosition and
        /// explodes it, giving the ids of the loose pieces.
        /// </summary>
        public bool AddBlockReferenceExpl(string csBlockName, string csFile, AnPoint3d cPosition, string csLayer, out List<long> cEntitiesId)
        {
            cEntitiesId = new List<long>();
            Document doc = ActiveDocument;
            if (doc == null || cPosition == null)
            {
                return false;
            }
            DBObjectCollection coll = new DBObjectCollection();
            using (doc.LockDocument())
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                Database db = doc.Database;
                BlockTable bt = tr.GetObject(db.BlockTableId, OpenMode.ForRead) as BlockTable;
                ObjectId cBlockId;
                if (bt.Has(csBlockName))
                {
                    cBlockId = bt[csBlockName];
                }
                else
                {
                    // The block is neither in the drawing nor available from the file: returning
                    // here disposes the transaction without a commit.
                    if (!System.IO.File.Exists(csFile))
                    {
                        return false;
                    }
                    // A database without default objects and without a document, used only as the
                    // source of the block.
                    using (Database dbSrc = new Database(false, true))
                    {
                        dbSrc.ReadDwgFile(csFile, System.IO.FileShare.Read, true, "");
                        // Copies the whole source drawing into a new block definition named
                        // csBlockName in the active drawing.
                        cBlockId = db.Insert(csBlockName, dbSrc, false);
                    }
                }
                // The reference is never added to the database; Explode only fills coll with
                // copies of the block's entities placed at cPosition, so no reference is left in
                // the drawing.
                BlockReference br = new BlockReference(new Point3d(cPosition.X, cPosition.Y, cPosition.Z), cBlockId);
                br.Explode(coll);
                // The commit keeps the block definition that may have been inserted above.
                tr.Commit();
            }
            // Each piece is appended in a transaction of its own; pieces that fail are skipped,
            // and true is returned even when none was added.
            foreach (Entity ent in coll)
            {
                ObjectId cId;
                if (AddEntityToDatabase(ent, csLayer, out cId))
                {
                    cEntitiesId.Add(GetObjectIdValue(cId));
                }
            }
            return true;
        }

        public bool SetXData(long nId, string csApp, string csKey, string csData)
        {
            Document doc = ActiveDocument;
            if (doc == null)
            {
                return false;
            }
            using (doc.LockDocument())
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                if (!SetXData(nId, csApp, csKey, csData, tr, doc.Database))
                {
                    // On failure the transaction is disposed without a commit, so an application
                    // name registered in it is discarded too.
                    return false;
                }
                tr.Commit();
                return true;
            }
        }

        /// <summary>
        /// Writes csKey|csData in the section of csApp, replacing the value of an existing key.
        /// </summary>
        public bool SetXData(long nId, string csApp, string csKey, string csData, Transaction tr, Database db)
        {
            ObjectId cId = GetObjectId(nId);
            if (!cId.IsValid || cId.IsErased)
            {
                return false;
            }
            try
            {
                RegAppTable rat = tr.GetObject(db.RegAppTableId, OpenMode.ForRead) as RegAppTable;
                // An application name must be registered in the drawing before XData can be
                // written under it.
                if (!rat.Has(csApp))
                {
                    rat.UpgradeOpen();
                    RegAppTableRecord ratr = new RegAppTableRecord();
                    ratr.Name = csApp;
                    rat.Add(ratr);
                    tr.AddNewlyCreatedDBObject(ratr, true);
                }
                DBObject obj = tr.GetObject(cId, OpenMode.ForWrite);
                // The application's whole section is rebuilt, starting with its name, then the
                // existing strings with the matching key replaced.
                List<TypedValue> cValues = new List<TypedValue>();
                cValues.Add(new TypedValue((int)DxfCode.ExtendedDataRegAppName, csApp));
                bool bFound = false;
                ResultBuffer rb = obj.GetXDataForApplication(csApp);
                if (rb != null)
                {
                    foreach (TypedValue tv in rb.AsArray())
                    {
                        if (tv.TypeCode != (int)DxfCode.ExtendedDataAsciiString)
                        {
                            // Only ASCII string items are carried over; any other item in the
                            // application's section is dropped when the section is rewritten.
                            continue;
                        }
                        string csItem = Convert.ToString(tv.Value);
                        // The match is on key plus the bar, so key "A" does not match "AB|x"; if
                        // several items start with the key, all of them get the new value.
                        if (csItem.StartsWith(csKey + "|"))
                        {
                            csItem = csKey + "|" + csData;
                            bFound = true;
                        }
                        cValues.Add(new TypedValue((int)DxfCode.ExtendedDataAsciiString, csItem));
                    }
                }
                if (!bFound)
                {
                    // A new key is appended at the end: with "NAME|P1" and "COD|3" stored, writing
                    // COD as 5 gives "NAME|P1" and "COD|5", while writing SUP as 8 adds "SUP|8".
                    cValues.Add(new TypedValue((int)DxfCode.ExtendedDataAsciiString, csKey + "|" + csData));
                }
                // Assigning XData whose first item names csApp replaces only that application's
                // section; XData of other applications stays on the object.
                obj.XData = new ResultBuffer(cValues.ToArray());
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool GetXData(long nId, string csApp, string csKey, out string csData)
        {
            csData = "";
            Database db = ActiveDatabase;
            if (db == null)
            {
                return false;
            }
            // A read-only transaction, so no document lock is taken here.
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                bool bRet = GetXData(nId, csApp, csKey, tr, out csData);
                tr.Commit();
                return bRet;
            }
        }

        /// <summary>
        /// False when the object, the application section or the key is missing.
        /// </summary>
        public bool GetXData(long nId, string csApp, string csKey, Transaction tr, out string csData)
        {
            csData = "";
            ObjectId cId = GetObjectId(nId);
            if (!cId.IsValid || cId.IsErased)
            {
                return false;
            }
            DBObject obj = tr.GetObject(cId, OpenMode.ForRead);
            ResultBuffer rb = obj.GetXDataForApplication(csApp);
            if (rb == null)
            {
                return false;
            }
            foreach (TypedValue tv in rb.AsArray())
            {
                string csItem = Convert.ToString(tv.Value);
                // The first matching item wins, in the stored order.
                if (tv.TypeCode == (int)DxfCode.ExtendedDataAsciiString && csItem.StartsWith(csKey + "|"))
                {
                    // The value is everything after the key and its bar: with key COD, "COD|3|x"
                    // gives "3|x".
                    csData = csItem.Substring(csKey.Length + 1);
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region events
        /// <summary>
        /// The circle of a drawn point carries the modified event: when it is moved in the drawing,
        /// the point's other entities follow it.
        /// </summary>
        public void AddEventModifiedToEntiy(long nId)
        {
            Entity ent = ReadEntity(nId);
            if (ent != null)
            {
                // Removing before adding keeps the handler registered once however many times this
                // is called for the same circle.
                ent.Modified -= cEntity_Modified;
                ent.Modified += cEntity_Modified;
            }
        }

        public void cEntity_Modified(object sender, EventArgs e)
        {
            // Modified events from anything but a circle are ignored.
            Circle cCircle = sender as Circle;
            if (cCircle == null || cCircle.IsErased || ActiveDocument == null)
            {
                return;
            }
            string csName;
            // The circle's long id is looked up in the program's point store; circles with no
            // point name are ignored.
            if (!Program.Database.GetPointName(GetObjectIdValue(cCircle.ObjectId), out csName))
            {
                return;
            }
            // The circle's centre becomes the point's new position; the two flags are passed as
            // they stand.
            AnDrawMng.MovePoint(csName, cCircle.Center.X, cCircle.Center.Y, cCircle.Center.Z, false, false);
        }
        #endregion

        #region editor
        public void Regen()
        {
            if (ActiveDocument != null)
            {
                ActiveDocument.Editor.Regen();
            }
        }

        public void SendCommand(string csCommand)
        {
            if (ActiveDocument != null)
            {
                // The string is queued for the command line, activating the document, without
                // echo; it runs after the current code returns, not before this call ends.
                ActiveDocument.SendStringToExecute(csCommand, true, false, false);
            }
        }

        /// <summary>
        /// Cancels the running command (two escapes, as from the keyboard).
        /// </summary>
        public void EscCommand()
        {
            // Character 27 is the escape key, sent twice.
            SendCommand(((char)27).ToString() + ((char)27).ToString());
        }

        /// <summary>
        /// Runs the host's point style dialog.
        /// </summary>
        public void SetPoinStyle()
        {
            // The trailing space acts as Enter and ends the command name.
            SendCommand("_ddptype ");
        }

        public void SetFocusToActiveDocument()
        {
            if (ActiveDocument != null)
            {
                // Reassigning the active document to itself brings the focus back to its window.
                AcAp.DocumentManager.MdiActiveDocument = ActiveDocument;
            }
        }

        public void EditorWriteMessage(string csText)
        {
            if (ActiveDocument != null)
            {
                ActiveDocument.Editor.WriteMessage("\n" + csText);
            }
        }

        public void ClearImpliedSelection()
        {
            if (ActiveDocument != null)
            {
                // An empty array clears the pickfirst selection.
                ActiveDocument.Editor.SetImpliedSelection(new ObjectId[0]);
            }
        }

        /// <summary>
        /// 0 when a point was picked, 1 when cancelled, 2 on any other answer.
        /// </summary>
        public int SelectPoint(string csPrompt, bool bUseBasePoint, AnPoint3d cBasePoint, out AnPoint3d cPoint)
        {
            cPoint = null;
            if (ActiveDocument == null)
            {
                return 2;
            }
            PromptPointOptions ppo = new PromptPointOptions("\n" + csPrompt);
            if (bUseBasePoint && cBasePoint != null)
            {
                ppo.UseBasePoint = true;
                ppo.UseDashedLine = true;
                ppo.BasePoint = new Point3d(cBasePoint.X, cBasePoint.Y, cBasePoint.Z);
            }
            // The prompt starts on a new line; with a base point the cursor is tied to it by a
            // dashed rubber-band line.
            PromptPointResult ppr = ActiveDocument.Editor.GetPoint(ppo);
            if (ppr.Status == PromptStatus.Cancel)
            {
                return 1;
            }
            if (ppr.Status != PromptStatus.OK)
            {
                // Any status but OK or Cancel, such as an empty answer or an error, ends up as 2.
                return 2;
            }
            cPoint = new AnPoint3d(ppr.Value.X, ppr.Value.Y, ppr.Value.Z);
            return 0;
        }

        public int SelectPolyline(out List<AnPoint3d> cPolyPoints)
        {
            cPolyPoints = new List<AnPoint3d>();
            long nId;
            // Only lightweight polylines (DXF name LWPOLYLINE) are accepted; any other pick
            // returns 2, as does a polyline that cannot be read.
            int nRet = SelectEntity("LWPOLYLINE", "Selezionare una polilinea:", out nId);
            if (nRet != 0)
            {
                return nRet;
            }
            double dArea;
            return GetPoints3DFromPolylineId(nId, out cPolyPoints, out dArea) ? 0 : 2;
        }

        /// <summary>
        /// Picks one entity whose DXF name is csType (any entity when empty); 0 when picked, 1
        /// when cancelled, 2 otherwise.
        /// </summary>
        public int SelectEntity(string csType, string csPrompt, out long cEntityId)
        {
            cEntityId = 0;
            if (ActiveDocument == null)
            {
                return 2;
            }
            PromptEntityResult per = ActiveDocument.Editor.GetEntity(new PromptEntityOptions("\n" + csPrompt));
            if (per.Status == PromptStatus.Cancel)
            {
                return 1;
            }
            if (per.Status != PromptStatus.OK)
            {
                return 2;
            }
            // The type is checked after the pick, so a wrong entity ends the prompt with 2 instead
            // of asking again.
            if (!string.IsNullOrEmpty(csType) && !string.Equals(per.ObjectId.ObjectClass.DxfName, csType, StringComparison.OrdinalIgnoreCase))
            {
                return 2;
            }
            cEntityId = GetObjectIdValue(per.ObjectId);
            return 0;
        }

        /// <summary>
        /// Selects (implied selection) the closed polylines of the layer that hold the point; with
        /// bAdd the earlier selection is kept.
        /// </summary>
        public void SelectionSinglePoly(AnPoint3d cPointSel, string p, bool b)
        {
            Document doc = ActiveDocument;
            if (doc == null)
            {
                return;
            }
            List<ObjectId> cIds = new List<ObjectId>();
            if (b)
            {
                // The current pickfirst selection is read first so that b can keep it.
                PromptSelectionResult psrOld = doc.Editor.SelectImplied();
                if (psrOld.Status == PromptStatus.OK)
                {
                    cIds.AddRange(psrOld.Value.GetObjectIds());
                }
            }
            // Takes every lightweight polyline on layer p in the drawing, without user
            // interaction.
            PromptSelectionResult psr = doc.Editor.SelectAll(new SelectionFilter(new TypedValue[] {
                new TypedValue((int)DxfCode.Start, "LWPOLYLINE"), new TypedValue((int)DxfCode.LayerName, p) }));
            if (psr.Status == PromptStatus.OK)
            {
                foreach (ObjectId cId in psr.Value.GetObjectIds())
                {
                    List<AnPoint3d> cPoints;
                    double dArea;
                    // The test runs on the polyline's vertex list, whether or not the polyline is
                    // flagged closed.
                    if (GetPoints3DFromPolylineId(GetObjectIdValue(cId), out cPoints, out dArea) && AnUtility.IsPointInPolygon(cPointSel, cPoints))
                    {
                        cIds.Add(cId);
                    }
                }
            }
            // Replaces the pickfirst selection with the collected ids.
            doc.Editor.SetImpliedSelection(cIds.ToArray());
        }
        #endregion

        #region zoom
        public void ZoomCenter(double dX, double dY, int nZoom)
        {
            // A square window 2 times nZoom wide around the centre: (100, 200) with nZoom 50 shows
            // X 50 to 150 and Y 150 to 250.
            ZoomWin(dX - nZoom, dY - nZoom, dX + nZoom, dY + nZoom);
        }

        public void ZoomWin(double dXMin, double dYMin, double dXMax, double dYMax)
        {
            Document doc = ActiveDocument;
            if (doc == null)
            {
                return;
            }
            ViewTableRecord view = doc.Editor.GetCurrentView();
            view.CenterPoint = new Point2d((dXMin + dXMax) / 2, (dYMin + dYMax) / 2);
            // Width and height are taken as absolute values, so the corners may be given in either
            // order.
            view.Width = Math.Abs(dXMax - dXMin);
            view.Height = Math.Abs(dYMax - dYMin);
            doc.Editor.SetCurrentView(view);
        }

        public void ZoomExtents()
        {
            Document doc = ActiveDocument;
            if (doc == null)
            {
                return;
            }
            // The first entity with extents sets the box and every later one widens it.
            bool bAny = false;
            double dXMin = 0, dYMin = 0, dXMax = 0, dYMax = 0;
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                BlockTable bt = tr.GetObject(doc.Database.BlockTableId, OpenMode.ForRead) as BlockTable;
                BlockTableRecord ms = tr.GetObject(bt[BlockTableRecord.ModelSpace], OpenMode.ForRead) as BlockTableRecord;
                foreach (ObjectId cId in ms)
                {
                    Entity ent = tr.GetObject(cId, OpenMode.ForRead) as Entity;
                    Extents3d ext;
                    try
                    {
                        // Entities without geometric extents make this throw and are skipped.
                        ext = ent.GeometricExtents;
                    }
                    catch
                    {
                        continue;
                    }
                    dXMin = bAny ? Math.Min(dXMin, ext.MinPoint.X) : ext.MinPoint.X;
                    dYMin = bAny ? Math.Min(dYMin, ext.MinPoint.Y) : ext.MinPoint.Y;
                    dXMax = bAny ? Math.Max(dXMax, ext.MaxPoint.X) : ext.MaxPoint.X;
                    dYMax = bAny ? Math.Max(dYMax, ext.MaxPoint.Y) : ext.MaxPoint.Y;
                    bAny = true;
                }
                tr.Commit();
            }
            // With no entity that has extents, the view is left as it was.
            if (bAny)
            {
                ZoomWin(dXMin, dYMin, dXMax, dYMax);
            }
        }
        #endregion
    }
}
