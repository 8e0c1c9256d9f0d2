using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace Melbelix
{
    /// <summary>
    /// Drawing access by id for the layer manager: open an object, erase an entity, pick entities
    /// of one type from the active document.
    /// </summary>
    static class AnPromptMng
    {
        /// <summary>
        /// Opens the object for read; obj is null when the id is invalid or erased.
        /// </summary>
        public static bool GetEntityById(ObjectId id, out DBObject obj)
        {
            obj = null;
            if (!id.IsValid || id.IsErased)
                return false;
            Database acDb = Program.AnDocument.ActiveDatabase;
            using (Transaction acTrans = acDb.TransactionManager.StartTransaction())
            {
                obj = acTrans.GetObject(id, OpenMode.ForRead);
                acTrans.Commit();
            }
            return obj != null;
        }

        public static bool DeleteEntity(ObjectId id)
        {
            if (!id.IsValid || id.IsErased)
                return false;
            Database acDb = Program.AnDocument.ActiveDatabase;
            using (Program.AnDocument.ActiveDocument.LockDocument())
            using (Transaction acTrans = acDb.TransactionManager.StartTransaction())
            {
                Entity acEnt = acTrans.GetObject(id, OpenMode.ForWrite) as Entity;
                if (acEnt == null)
                    return false;
                acEnt.Erase();
                acTrans.Commit();
            }
            return true;
        }

        /// <summary>
        /// Asks the user to select entities of type csType (a DXF name such as "LWPOLYLINE", empty
        /// for any); ids is empty when nothing was selected.
        /// </summary>
        public static bool SelectEntities(string csType, string csPrompt, out ObjectId[] ids)
        {
            ids = new ObjectId[0];
            Editor acEd = Program.AnDocument.ActiveEditor;
            PromptSelectionOptions acOpt = new PromptSelectionOptions();
            acOpt.MessageForAdding = csPrompt;
            SelectionFilter acFilter = string.IsNullOrEmpty(csType) ? null
                : new SelectionFilter(new TypedValue[] { new TypedValue((int)DxfCode.Start, csType) });
            PromptSelectionResult acRes = acEd.GetSelection(acOpt, acFilter);
            if (acRes.Status != PromptStatus.OK)
                return false;
            ids = acRes.Value.GetObjectIds();
            return true;
        }
    }
}
