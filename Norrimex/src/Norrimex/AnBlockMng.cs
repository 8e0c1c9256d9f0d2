/*
 * Places a drawing block into model space interactively. The block definition comes from the
 * current drawing's block table or, when absent, is imported from a DWG file. A BlockReference is
 * then dragged with BlockJig until the user picks an insertion point. BlockInsert does all of this
 * under one document lock and one transaction, and commits only after a successful pick. It can
 * also explode the reference into separate entities and return their ids. AddBlock drives
 * BlockInsert for the TRUSS block with exploding on; if BlockInsert throws, it falls back to a
 * plain point prompt and Program.PromptMng.AddBlockReferenceExpl.
 */
using System.Collections.Generic;
using DalneRex;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.ApplicationServices;
using System.IO;

namespace Norrimex
{
    /// <summary>
    /// Drag jig that moves one BlockReference with the cursor: Sampler stores the latest acquired
    /// point and Update copies it onto the reference, so the preview follows the cursor.
    /// </summary>
    class BlockJig : EntityJig
    {
        /// <summary>
        /// Seeded from the reference's starting position, so a first sample at that same point
        /// reports NoChange.
        /// </summary>
        Point3d pt;

        public BlockJig(BlockReference br) : base(br) { pt = br.Position; }

        /// <summary>
        /// NoChange on an unchanged point spares a redraw; any non-OK prompt status, such as the
        /// user pressing Escape, returns Cancel, which makes Editor.Drag end with a non-OK status.
        /// </summary>
        protected override SamplerStatus Sampler(JigPrompts prompts)
        {
            JigPromptPointOptions jigOpts = new JigPromptPointOptions("\nInsertion point: ");
            jigOpts.UserInputControls = UserInputControls.Accept3dCoordinates;
            PromptPointResult res = prompts.AcquirePoint(jigOpts);
            if (res.Status == PromptStatus.OK)
            {
                if (pt == res.Value)
                {
                    return SamplerStatus.NoChange;
                }
                pt = res.Value;
            }
            else
            {
                return SamplerStatus.Cancel;
            }

            return SamplerStatus.OK;
        }

        /// <summary>
        /// Runs after Sampler reports OK; returning true tells the jig the entity changed and must
        /// be redrawn.
        /// </summary>
        protected override bool Update()
        {
            ((BlockReference)Entity).Position = pt;
            return true;
        }
    }


    public class AnBlockMng
    {
        public static bool AddBlock(string csFoglioPath)
        {
            List<long> llEntitiesID = new List<long>();
            AnPoint3d cPosizioneInserimento = new AnPoint3d();
            var csBlockName = "TRUSS";
            try
            {
                if (!BlockInsert(csBlockName, csFoglioPath, "", out cPosizioneInserimento, out llEntitiesID, true))
                {
                    return false;
                }
            }
            catch
            {
                // Any exception from BlockInsert, for example a DWG that cannot be read, lands
                // here; a SelectPoint result above zero ends with false, otherwise the block is
                // added through AddBlockReferenceExpl with an empty layer name.
                if (Program.PromptMng.SelectPoint(
                        "Selezionare il punto di inserimento", false, null,
                        out cPosizioneInserimento) > 0)
                {
                    return false;
                }
                Program.PromptMng.AddBlockReferenceExpl(
                    csBlockName, csFoglioPath, cPosizioneInserimento,
                    "", out llEntitiesID);
            }
            return true;
        }

        /// <summary>
        /// Returns false only when the drag does not end with OK; cPosition keeps its default and
        /// cEntitiesId stays empty in that case, and cEntitiesId also stays empty when bExplode is
        /// false.
        /// </summary>
        public static bool BlockInsert(
            string csBlockName, string csBlockFile, string csLayer,
            out AnPoint3d cPosition, out List<long> cEntitiesId,
            bool bExplode = false)
        {
            cEntitiesId = new List<long>();
            cPosition = new AnPoint3d();
            var acDoc = Application.DocumentManager.MdiActiveDocument;
            var acCurDb = acDoc.Database;
                    var acCurEd = acDoc.Editor;
            using (acDoc.LockDocument())
            {
                using (var trans = acCurDb.TransactionManager.StartTransaction())
                {
                    using (var blockTable = (BlockTable)trans.GetObject(acCurDb.BlockTableId,
                        OpenMode.ForWrite))
                    {
                        {
                            ObjectId objId;
                            // A missing definition is made by reading csBlockFile into a side
                            // database and inserting it into this drawing as a block named
                            // csBlockName; an existing definition of that name is reused and the
                            // file is not read.
                            if (!blockTable.Has(csBlockName))
                            {
                                using (var curDocDatabase = new Database(false, true))
                                {
                                    curDocDatabase.ReadDwgFile(
                                        csBlockFile, FileShare.ReadWrite, false, "");
                                    objId = acCurDb.Insert(csBlockName, curDocDatabase, false);
                                }
                            }
                            else
                            {
                                objId = blockTable[csBlockName];
                            }
                            using (var br = new BlockReference(
                                new Point3d(0, 0, 0), objId))
                            {
                                BlockJig jig = new BlockJig(br);
                                PromptResult res = acCurEd.Drag(jig);
                                // Returning here skips Commit, so disposing the transaction
                                // discards the changes made through it.
                                if (res.Status == PromptStatus.OK)
                                {
                                    using (var rec = (BlockTableRecord)trans.GetObject(
                                        blockTable[BlockTableRecord.ModelSpace],
                                        OpenMode.ForWrite))
                                    {
                                        // Appending and then AddNewlyCreatedDBObject make the
                                        // reference part of the database, which the later Erase
                                        // needs.
                                        rec.AppendEntity(br);
                                    }

                                    trans.AddNewlyCreatedDBObject(br, true);
                                    cPosition = new AnPoint3d(br.Position.X, br.Position.Y, br.Position.Z);
                                }
                                else
                                {
                                    return false;
                                }
                                // Explode yields new entities that are not yet in the database;
                                // each is added on csLayer and its id kept as a long, and only
                                // then is the reference erased, so the pieces stay and the block
                                // instance goes.
                                if (bExplode)
                                {
                                    var coll = new DBObjectCollection();
                                    br.Explode(coll);
                                    foreach (Entity ent in coll)
                                    {
                                        ObjectId cID;
                                        Program.PromptMng.AddEntityToDatabase(
                                            ent, csLayer, out cID);
                                        cEntitiesId.Add(Program.PromptMng.GetObjectIdValue(cID));
                                    }
                                    br.Erase();
                                }
                            }
                        }
                    }
                    trans.Commit();
                }
            }
            return true;
        }
    }
}
